/*
 * Service table singleton: the constructor registers one PlayeManager and one ActionManager keyed
 * by their interface types, and GetService returns the instance for a type.
 */
using System;
using System.Collections.Generic;

namespace AldaRix.GameFramework
{
    /// <summary>
    /// 框架的服务表
    /// </summary>
    public class Framework
    {
        public static readonly Framework Instance = new Framework();

        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        private Framework()
        {
            services[typeof(IPlayeManager)] = new PlayeManager();
            services[typeof(IActionManager)] = new ActionManager();
        }

        public object GetService(Type type)
        {
            object service;
            // An unregistered type yields null instead of throwing.
            services.TryGetValue(type, out service);
            return service;
        }
    }
}
