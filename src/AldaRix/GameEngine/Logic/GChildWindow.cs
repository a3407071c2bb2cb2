using System;
using UnityEngine;
using AldaRix.GameEngine.Spr;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// A child window: its title, the body its part sits in, its modal backdrop and its close events.
    /// </summary>
    public class GChildWindow : MonoBehaviour
    {
        public bool IsShowModal;
        public bool Modal;
        public ChildWindowModalType ModalType;
        public int MessageBoxReturn = -1;
        public Func<object, EventArgs, bool> ChildWindowClose;
        public Func<object, EventArgs, bool> ChildWindowModalBakClick;
        private Transform bodyPresenter;

        public bool Visibility
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public Transform BodyPresenter
        {
            get
            {
                if (null == bodyPresenter)
                {
                    bodyPresenter = new GameObject("Body").transform;
                    bodyPresenter.SetParent(transform, false);
                }
                return bodyPresenter;
            }
        }

        public UIElementCollection Body
        {
            get { return new UIElementCollection(BodyPresenter); }
        }

        public void SetContent(Transform presenter, Component content)
        {
            SetContent(presenter, content, 0, 0, false);
        }

        public void SetContent(Transform presenter, Component content, int x, int y, bool keepSize)
        {
            content.transform.SetParent(presenter, false);
            content.transform.localPosition = new Vector3(x, y, 0);
        }

        /// <summary>The window's close button: the handler runs first, and the window closes when it returns true.</summary>
        public void Close()
        {
            if (null == ChildWindowClose || ChildWindowClose(this, EventArgs.Empty))
            {
                Super.CloseChildWindow(this);
            }
        }

        /// <summary>A message box button: its index is the box's answer, then the box closes.</summary>
        public void MessageBoxButtonClick(int index)
        {
            MessageBoxReturn = index;
            Close();
        }
    }
}
