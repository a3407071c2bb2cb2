using System;
using UnityEngine;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 伤害数字
    /// </summary>
    public static class UIDamageCIFNumberMgr
    {
        public static UIDamageCIFNumber ShowAttackDamage(DamageType type, int damage, int enhanceMiss, GameSceneObject target)
        {
            throw new NotImplementedException();
        }

        public static UIDamageCIFNumber ShowAttackDamage(DamageType type, int damage, int enhanceMiss, Vector3 pos)
        {
            throw new NotImplementedException();
        }
    }
}
