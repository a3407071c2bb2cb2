/*
 * A damage number. Damage adds a label reading "Miss" when EnhanceMiss is positive, or Value
 * otherwise, in red for player damage and white for anything else. Update destroys the object one
 * second later.
 */
using UnityEngine;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 一个伤害数字: Damage 时显示(闪避时为 Miss, 玩家红色, 怪物白色), 一秒后消失
    /// </summary>
    public class UIDamageCIFNumber : MonoBehaviour
    {
        public DamageType Type;

        public int Value;

        public int EnhanceMiss;

        /// <summary>
        /// Starting at float.MaxValue keeps the object alive until Damage is called.
        /// </summary>
        private float endTime = float.MaxValue;

        public void Damage(int skillID, int customer)
        {
            UILabel label = gameObject.AddComponent<UILabel>();
            label.text = EnhanceMiss > 0 ? "Miss" : Value.ToString();
            label.color = DamageType.Player == Type ? Color.red : Color.white;
            endTime = Time.time + 1f;
        }

        private void Update()
        {
            if (Time.time >= endTime)
            {
                Destroy(gameObject);
            }
        }
    }
}
