using System;
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 一个伤害数字
    /// </summary>
    public class UIDamageCIFNumber : MonoBehaviour
    {
        public void Damage(int skillID, int customer)
        {
            throw new NotImplementedException();
        }
    }
}
