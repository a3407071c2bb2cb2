// Stand-in for Unity: base class of scripts; StandIn.Frame calls their Start/Update/LateUpdate/OnGUI.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Finds a parameterless message method (any access, declared on this class or a base script class).
        internal static MethodInfo FindMessage(Type type, string message)
        {
            MethodInfo found = null;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            return found;
        }

        internal bool SendMessageIfPresent(string message)
        {
            MethodInfo method = FindMessage(GetType(), message);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
