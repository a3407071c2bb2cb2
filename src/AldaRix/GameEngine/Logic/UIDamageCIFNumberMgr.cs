/*
 * Creates damage-number objects under a shared DamageNumbers node, at a target's position or at a
 * given world position, and fills in their type, value and miss flag. The caller must still call
 * Damage before any label appears.
 */
using UnityEngine;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 伤害数字: 都挂在 DamageNumbers 节点下, 放在目标精灵或给定的场景位置
    /// </summary>
    public static class UIDamageCIFNumberMgr
    {
        private static Transform root;

        public static UIDamageCIFNumber ShowAttackDamage(DamageType type, int damage, int enhanceMiss, GameSceneObject target)
        {
            return ShowAttackDamage(type, damage, enhanceMiss, target.transform.position);
        }

        public static UIDamageCIFNumber ShowAttackDamage(DamageType type, int damage, int enhanceMiss, Vector3 pos)
        {
            // Unity's overloaded bool check also recreates the node after it has been destroyed,
            // not only before its first use.
            if (!root)
            {
                root = new GameObject("DamageNumbers").transform;
            }
            UIDamageCIFNumber number = U3DUtils.NEW<UIDamageCIFNumber>(type + "Damage");
            number.transform.SetParent(root, false);
            // The position is set after parenting, so it stays a world position whatever the
            // root's transform is.
            number.transform.position = pos;
            number.Type = type;
            number.Value = damage;
            number.EnhanceMiss = enhanceMiss;
            return number;
        }
    }
}
