/*
 * A UI part that adds no members to those it gets from UIPart.
 */
namespace AldaRix.GameEngine.Logic
{
    public class LoversWishPart_TeXiaoWish : UIPart
    {
    }
}
