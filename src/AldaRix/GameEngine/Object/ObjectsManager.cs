/*
 * Keeps the scene's object root, an ObjectCanvas over a node named Objects, and recreates it when
 * it is missing or its transform was destroyed. Add and FindObject go through that root, while
 * Remove detaches an object from whatever parent it has.
 */
using AldaRix.GameEngine.Interface;
using UnityEngine;

namespace AldaRix.GameEngine.Object
{
    /// <summary>
    /// 场景对象管理: 场景中的对象都挂在 Objects 节点下
    /// </summary>
    public static class ObjectsManager
    {
        private static ObjectCanvas root;

        public static ObjectCanvas Root
        {
            get
            {
                // !root.transform uses Unity's destroyed-object check, so a root whose node was
                // destroyed is replaced with a new one.
                if (null == root || !root.transform)
                    root = new ObjectCanvas(new GameObject("Objects").transform);
                return root;
            }
        }

        public static void Add(IObject obj)
        {
            Root.Children.Add(obj);
        }

        public static IObject FindObject(string name)
        {
            return Root.FindName(name);
        }

        /// <summary>
        /// 从场景(或所在容器)中移除
        /// </summary>
        public static void Remove(IObject obj)
        {
            // An object without a parent is left untouched.
            if (null != obj.Parent)
                obj.Parent.Children.Remove(obj);
        }
    }
}
