// Stand-in for Unity: a component attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            if (this is Transform)
            {
                return;
            }
            m_GameObject.m_Components.Remove(this);
        }
    }
}
