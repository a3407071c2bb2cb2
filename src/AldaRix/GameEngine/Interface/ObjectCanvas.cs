/*
 * Keeps a list of IObjects in step with the Unity hierarchy. Adding an item to Children sets its
 * Parent to this canvas and moves its GameObject under the canvas transform. Removing an item
 * clears Parent and detaches the GameObject to the scene root. FindName scans in list order and
 * returns the first child whose Name matches, or null.
 */
using System.Collections.ObjectModel;
using UnityEngine;

namespace AldaRix.GameEngine.Interface
{
    /// <summary>
    /// 对象容器: 加入 Children 的对象挂到容器的节点下
    /// </summary>
    public class ObjectCanvas
    {
        public ObjectCanvas(Transform transform)
        {
            this.transform = transform;
            Children = new ChildCollection(this);
        }

        public Transform transform { get; private set; }

        public Collection<IObject> Children { get; private set; }

        public IObject FindName(string name)
        {
            foreach (IObject child in Children)
            {
                if (child.Name == name)
                    return child;
            }
            return null;
        }

        private class ChildCollection : Collection<IObject>
        {
            private ObjectCanvas owner;

            public ChildCollection(ObjectCanvas owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, IObject item)
            {
                base.InsertItem(index, item);
                item.Parent = owner;
                // Passing false keeps the object's local position, rotation and scale instead of
                // its world ones.
                item.gameObject.transform.SetParent(owner.transform, false);
            }

            protected override void RemoveItem(int index)
            {
                // The item is read before the base removal, because afterwards the index no longer
                // points to it.
                IObject item = this[index];
                base.RemoveItem(index);
                item.Parent = null;
                item.gameObject.transform.SetParent(null, false);
            }
        }
    }
}
