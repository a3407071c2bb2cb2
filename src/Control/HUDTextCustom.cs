/*
 * Adds a TextType overload to HUDText that forwards to the base Add.
 */
using UnityEngine;

namespace Control
{
    /// <summary>
    /// 精灵头顶飘字: 每条文字前标出它的类型
    /// </summary>
    public class HUDTextCustom : HUDText
    {
        public enum TextType
        {
            Normal,
            Special,
            Miss,
            Miss2,
        }

        public void Add(string text, Color color, float stayDuration, float offsetX, float fontSize, TextType textType)
        {
            // Concatenating an enum uses its name, e.g. Miss with "100" gives "Miss:100".
            Add(textType + ":" + text, color, stayDuration, offsetX, fontSize);
        }
    }
}
