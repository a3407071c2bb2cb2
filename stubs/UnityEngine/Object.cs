// Stand-in for Unity: UnityEngine.Object, with Unity's null/bool semantics for destroyed objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> Live = new List<Object>();

        private string m_Name = string.Empty;

        internal bool m_Destroyed;

        public Object()
        {
            Live.Add(this);
        }

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        internal virtual int MemorySize
        {
            get { return 0; }
        }

        /// <summary>
        /// Destruction is immediate in this stub, so the object reads as null at once, whereas
        /// Unity's Destroy waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsAlive(obj))
            {
                obj.OnDestroyed();
            }
        }

        public static GameObject Instantiate(GameObject original)
        {
            return original.Clone();
        }

        internal virtual void OnDestroyed()
        {
            m_Destroyed = true;
            Live.Remove(this);
        }

        internal static bool IsAlive(Object o)
        {
            return (object)o != null && !o.m_Destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return IsAlive(exists);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null;
            bool yNull = (object)y == null;
            if (xNull && yNull)
            {
                return true;
            }
            if (yNull)
            {
                return !IsAlive(x);
            }
            if (xNull)
            {
                return !IsAlive(y);
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
