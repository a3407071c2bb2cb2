/*
 * Builds a modal child window with a text label, one label per button and a tip label, then
 * attaches it to the global play zone. The answer starts as defaultButton; when the window closes,
 * the callback gets whatever MessageBoxReturn holds at that moment. A positive countdown starts a
 * timer that clicks the default button when it ends.
 */
using System;
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// A message box with its own buttons; the button clicked (or the default one) goes to the callback.
    /// </summary>
    public static class MessageBox
    {
        public static GChildWindow ShowBox(string text, List<string> buttons, int defaultButton, int countdown, int style, Action<int> callback, object userData, int layer, bool closeOnBak, string tip)
        {
            GChildWindow box = U3DUtils.NEW<GChildWindow>();
            box.IsShowModal = true;
            Super.InitChildWindow(box, "MessageBox");
            box.Body.Add(GGameInfocs.NewLabel("Text", text));
            // Buttons are named Button0, Button1 and so on in list order, so each answer index is
            // a position in buttons; an empty list adds no buttons.
            for (int i = 0; i < buttons.Count; i++)
            {
                box.Body.Add(GGameInfocs.NewLabel("Button" + i, buttons[i]));
            }
            box.Body.Add(GGameInfocs.NewLabel("Tip", tip));
            box.MessageBoxReturn = defaultButton;
            // 定时消息框: countdown 秒后按默认按钮关闭
            if (countdown > 0)
            {
                // A countdown of zero or less starts no timer, so the box stays open until it is
                // closed some other way.
                CountdownTimer.Begin(box.gameObject, countdown, delegate { box.MessageBoxButtonClick(defaultButton); });
            }
            box.ChildWindowClose = delegate(object s, EventArgs e)
            {
                if (null != callback)
                {
                    callback(box.MessageBoxReturn);
                }
                return true;
            };
            PlayZone zone = Super.GData.GlobalPlayZone;
            // With no play zone, the box is still returned but is not attached anywhere.
            if (zone)
            {
                zone.Container.Children.Add(box);
            }
            return box;
        }
    }
}
