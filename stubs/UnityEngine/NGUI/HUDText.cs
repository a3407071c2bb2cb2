// Stand-in for NGUI (HUD Text): floating texts; entries stay for their duration plus a one-second fade.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    public class Entry
    {
        public string text;

        public Color color;

        public float stay;

        public float time;
    }

    public int MaxCount = 10;

    public readonly List<Entry> list = new List<Entry>();

    public void Add(object obj, Color c, float stayDuration, float offsetX = 0f, float fontSize = 0f)
    {
        list.Add(new Entry { text = obj == null ? string.Empty : obj.ToString(), color = c, stay = stayDuration, time = Time.time });
        while (list.Count > MaxCount)
        {
            list.RemoveAt(0);
        }
    }

    private void Update()
    {
        list.RemoveAll(e => Time.time - e.time > e.stay + 1f);
    }
}
