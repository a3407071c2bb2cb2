/*
 * Unity component that lets an effect object act as an IObject held in an ObjectCanvas.
 */
using AldaRix.GameEngine.Interface;
using UnityEngine;

namespace AldaRix.GameEngine.Decoration
{
    /// <summary>
    /// 特效对象, 挂在特效节点上的组件
    /// </summary>
    public class GDecoration : MonoBehaviour, IObject
    {
        public string Name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        /// <summary>
        /// 特效的主人
        /// </summary>
        public object Tag { get; set; }

        public ObjectCanvas Parent { get; set; }

        public void Destroy()
        {
            // Destroys the whole GameObject, not just this component.
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
