/*
 * A wish-sending UI part with two modes: a cross-server wish names both partners and the couple's
 * database ID, and a local wish names a single role.
 */
namespace AldaRix.GameEngine.Logic
{
    public class LoversWishPart_SendWish : UIPart
    {
        public DPSelectedItemEventHandler DPSelectItem { get { return handler; } set { handler = value; } }

        public void KuaFuZhuFu(string roleManName, string roleWomanName, int dbCoupleId)
        {
            Show(roleManName, roleWomanName, dbCoupleId);
        }

        public void BenDiZhuFu(string roleName)
        {
            Show(roleName);
        }
    }
}
