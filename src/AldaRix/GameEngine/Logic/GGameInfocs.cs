/*
 * Adds each game info message as a new UILabel named after its type, under one shared GameInfo
 * transform that is reattached to the current play zone's root on each call.
 */
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// Game info messages: each one a label in the play zone's "GameInfo" area.
    /// </summary>
    public static class GGameInfocs
    {
        private static Transform area;

        public static void AddGameInfoMessage(GameInfoTypeIndexes type, ShowGameInfoTypes showType, string text, int hintType, int x = -1, int y = -1, int delay = 0)
        {
            AddLabel(type.ToString(), text);
        }

        public static UILabel AddLabel(string name, string text)
        {
            // Unity's bool test is false for a destroyed object, so the area is rebuilt if it was
            // destroyed.
            if (!area)
            {
                area = new GameObject("GameInfo").transform;
            }
            PlayZone zone = Super.GData.GlobalPlayZone;
            // With no play zone the area keeps its previous parent, or none, and the label is
            // still added.
            if (zone)
            {
                area.SetParent(zone.Root.transform, false);
            }
            UILabel label = NewLabel(name, text);
            label.transform.SetParent(area, false);
            return label;
        }

        public static UILabel NewLabel(string name, string text)
        {
            UILabel label = U3DUtils.NEW<UILabel>(name);
            label.text = text;
            return label;
        }
    }
}
