using System;
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 红包
    /// </summary>
    public static class RedPocketManager
    {
        public static Component GetInstance()
        {
            throw new NotImplementedException();
        }
    }
}
