using System;
using UnityEngine;
using AldaRix.GameEngine.SilverLight;

namespace AldaRix.GameEngine.Spr
{
    /// <summary>
    /// A UI node in the Silverlight style: its children, its visibility and its click event.
    /// </summary>
    public class SpriteSL : MonoBehaviour
    {
        public Action<object, MouseEvent> MouseLeftButtonUp;

        public UIElementCollection Children
        {
            get { return new UIElementCollection(transform); }
        }

        public bool Visibility
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public void OnMouseLeftButtonUp(MouseEvent e)
        {
            if (null != MouseLeftButtonUp)
            {
                MouseLeftButtonUp(this, e);
            }
        }
    }
}
