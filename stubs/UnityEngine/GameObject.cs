// Stand-in for Unity: a scene object holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();

        private bool m_Active = true;

        // True for prefabs loaded by Resources.Load: they are assets, not part of the scene.
        internal bool m_IsAsset;

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.m_GameObject = this;
            m_Components.Add(t);
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        public bool activeInHierarchy
        {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_Active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !m_IsAsset)
            {
                mb.SendMessageIfPresent("Awake");
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            Collect(list, true, true);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(list, includeInactive, false);
            return list.ToArray();
        }

        private void Collect<T>(List<T> list, bool includeInactive, bool selfOnly)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_Components)
            {
                if (c is T)
                {
                    list.Add((T)(object)c);
                }
            }
            if (!selfOnly)
            {
                foreach (Transform child in transform.m_Children)
                {
                    child.gameObject.Collect(list, includeInactive, false);
                }
            }
        }

        // Copies this object, its component types and its children (Instantiate).
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name);
            copy.m_Active = m_Active;
            for (int i = 1; i < m_Components.Count; i++)
            {
                copy.AddComponent(m_Components[i].GetType());
            }
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Transform child in transform.m_Children)
            {
                child.gameObject.Clone().transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        internal override void OnDestroyed()
        {
            transform.parent = null;
            foreach (Transform child in transform.m_Children.ToArray())
            {
                child.gameObject.OnDestroyed();
            }
            foreach (Component c in m_Components.ToArray())
            {
                c.OnDestroyed();
            }
            base.OnDestroyed();
        }
    }
}
