/*
 * Base for window parts. The label is created on first use and parented to the part, and Show
 * writes its arguments into it separated by spaces. A close click raises the handler that
 * subclasses expose, passing empty event args, and Destroy detaches the part before destroying it.
 */
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// A window part: a label showing what its opener handed in, and a close button raising the part's handler.
    /// </summary>
    public class UIPart : MonoBehaviour
    {
        protected DPSelectedItemEventHandler handler;
        private UILabel label;

        public UILabel Label
        {
            get
            {
                if (null == label)
                {
                    label = GGameInfocs.NewLabel("Label", "");
                    label.transform.SetParent(transform, false);
                }
                return label;
            }
        }

        protected void Show(params object[] data)
        {
            Label.text = string.Join(" ", data);
        }

        public virtual void OnCloseClick()
        {
            Raise(new DPSelectedItemEventArgs());
        }

        protected void Raise(DPSelectedItemEventArgs e)
        {
            if (null != handler)
            {
                handler(this, e);
            }
        }

        public void Destroy()
        {
            // Detaching first takes the part out of its parent's children at once, because Unity's
            // Destroy only takes effect at the end of the frame.
            transform.parent = null;
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
