/*
 * UI part that stores a button type and shows it under the key BtnType, exposes ChildWindowClose
 * for callers, and builds its close button on first read as a SpriteSL child named CloseBtn.
 */
using System;
using AldaRix.GameEngine.Spr;

namespace AldaRix.GameEngine.Logic
{
    public class IdBingingPart : UIPart
    {
        public Func<object, EventArgs, bool> ChildWindowClose;
        private SpriteSL closeBtn;
        private int btnType;

        public int BtnType
        {
            get { return btnType; }
            set
            {
                btnType = value;
                Show("BtnType", value);
            }
        }

        public SpriteSL m_CloseBtn
        {
            get
            {
                if (null == closeBtn)
                {
                    closeBtn = U3DUtils.NEW<SpriteSL>("CloseBtn");
                    closeBtn.transform.SetParent(transform, false);
                }
                return closeBtn;
            }
        }

        public override void OnCloseClick()
        {
            // Closing goes through the close button's left-button-up with null event data, so it
            // acts as if that button were clicked.
            m_CloseBtn.OnMouseLeftButtonUp(null);
        }
    }
}
