using System;

namespace Server.Tools
{
    public static class RandomNumber
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 取 [min, max) 之间的随机数
        /// </summary>
        public static int GetNextNumber(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
