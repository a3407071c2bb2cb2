/*
 * Creates a new GameObject carrying a fresh component of type T, named after T unless a name is
 * given.
 */
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    public static class U3DUtils
    {
        public static T NEW<T>() where T : Component
        {
            return NEW<T>(typeof(T).Name);
        }

        public static T NEW<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }
    }
}
