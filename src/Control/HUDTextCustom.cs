using System.Collections.Generic;
using UnityEngine;

namespace Control
{
    /// <summary>
    /// 精灵头顶飘字: 每条文字是一个子节点, 停留时间到或超过 MaxCount 条时移除最早的
    /// </summary>
    public class HUDTextCustom : MonoBehaviour
    {
        public enum TextType
        {
            Normal,
            Special,
            Miss,
            Miss2,
        }

        public class Entry
        {
            public string Text;
            public Color Color;
            public float StayDuration;
            public float OffsetX;
            public float FontSize;
            public TextType Type;
            public float StartTime;
            public GameObject Label;
        }

        public int MaxCount = 10;

        public List<Entry> Entries = new List<Entry>();

        public void Add(string text, Color color, float stayDuration, float offsetX, float fontSize, TextType textType)
        {
            Entry entry = new Entry
            {
                Text = text,
                Color = color,
                StayDuration = stayDuration,
                OffsetX = offsetX,
                FontSize = fontSize,
                Type = textType,
                StartTime = Time.time,
                Label = new GameObject(textType + ": " + text),
            };
            entry.Label.transform.SetParent(transform, false);
            entry.Label.transform.localPosition = new Vector3(offsetX, 0, 0);
            Entries.Add(entry);

            if (Entries.Count > MaxCount)
                RemoveAt(0);
        }

        private void RemoveAt(int index)
        {
            Destroy(Entries[index].Label);
            Entries.RemoveAt(index);
        }

        private void Update()
        {
            for (int i = Entries.Count - 1; i >= 0; i--)
            {
                if (Time.time - Entries[i].StartTime >= Entries[i].StayDuration)
                    RemoveAt(i);
            }
        }
    }
}
