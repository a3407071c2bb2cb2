using UnityEngine;

namespace AldaRix.GameEngine.Spr
{
    /// <summary>
    /// The children of one UI node: adding puts an element under the node, removing takes it out (and destroys it).
    /// </summary>
    public class UIElementCollection
    {
        private readonly Transform owner;

        public UIElementCollection(Transform owner)
        {
            this.owner = owner;
        }

        public void Add(Component element)
        {
            element.transform.SetParent(owner, false);
        }

        public void Remove(Component element, bool destroy)
        {
            if (!element || element.transform.parent != owner)
            {
                return;
            }
            element.transform.parent = null;
            if (destroy)
            {
                UnityEngine.Object.Destroy(element.gameObject);
            }
        }
    }
}
