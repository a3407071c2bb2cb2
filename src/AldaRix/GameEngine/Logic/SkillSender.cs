/*
 * Attacks come from and aim at the main player's own coordinate, with no target passed.
 */
using UnityEngine;
using AldaRix.GameEngine.Sprite;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 主角按固定频率用一个技能向服务器发攻击, 发够次数后销毁自己
    /// </summary>
    public class SkillSender : MonoBehaviour
    {
        public int MagicCode;

        public int PerSecond;

        public int Total;

        private float elapsed;

        private int sent;

        private void Update()
        {
            elapsed += Time.deltaTime;
            GSprite leader = Global.GetMainPlayer().GSprite;
            // The count catches up with total elapsed time, not per frame: with PerSecond 5, after
            // 0.5 s sends happen while sent < 2.5, which gives 3 attacks.
            while (sent < Total && sent < elapsed * PerSecond)
            {
                Global.DoInjure2(leader, null, leader.Coordinate, MagicCode);
                sent++;
            }
            // With Total zero or less, the component destroys itself on its first Update without
            // sending anything.
            if (sent >= Total)
            {
                Destroy(gameObject);
            }
        }
    }
}
