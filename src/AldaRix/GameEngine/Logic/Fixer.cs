/*
 * Widens an int damage value to long without changing the value.
 */
namespace AldaRix.GameEngine.Logic
{
    public static class Fixer
    {
        /// <summary>
        /// 伤害数值转长整数
        /// </summary>
        public static long DMLong(int damage)
        {
            return damage;
        }
    }
}
