/*
 * Contract for scene objects an ObjectCanvas holds: a lookup name, an owner Tag, the container and
 * the GameObject it reparents.
 */
using UnityEngine;

namespace AldaRix.GameEngine.Interface
{
    /// <summary>
    /// 场景中的对象(精灵, 特效...)
    /// </summary>
    public interface IObject
    {
        string Name { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// 所在的容器
        /// </summary>
        ObjectCanvas Parent { get; set; }

        GameObject gameObject { get; }

        void Destroy();
    }
}
