/*
 * Turns a packed 0xAARRGGBB int into a Unity color.
 */
namespace AldaRix.GameEngine.SilverLight
{
    public static class ColorSL
    {
        /// <summary>
        /// 0xAARRGGBB 转颜色, 没有透明度字节时为不透明
        /// </summary>
        public static UnityEngine.Color ParseArgb(int argb)
        {
            int a = (argb >> 24) & 0xFF;
            // A zero alpha byte reads as opaque, so 0x00FF0000 gives opaque red and a fully
            // transparent color cannot be produced.
            if (a == 0)
                a = 0xFF;

            return new UnityEngine.Color(((argb >> 16) & 0xFF) / 255f, ((argb >> 8) & 0xFF) / 255f, (argb & 0xFF) / 255f, a / 255f);
        }
    }
}
