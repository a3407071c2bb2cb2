namespace Server.Tools
{
    public static class LibExt
    {
        public static int SafeToInt32(string str, int defVal = 0)
        {
            int result;
            if (int.TryParse(str, out result))
            {
                return result;
            }
            return defVal;
        }
    }
}
