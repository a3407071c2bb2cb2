/*
 * A window part that adds nothing to UIPart, so its handler cannot be set from outside.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ZhuTiFuBOSSLingJiangPart : UIPart
    {
    }
}
