/*
 * Attaches to a scene sprite's GameObject, linking it to its GSprite and role ID and holding the
 * wallet fields that the currency helpers add to and deduct from. It converts implicitly to its
 * own GameObject.
 */
using UnityEngine;
using AldaRix.GameEngine.Sprite;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 场景中精灵的对象(挂在精灵的 GameObject 上), 主角的钱包也记在这里
    /// </summary>
    public class GameSceneObject : MonoBehaviour
    {
        public GSprite GSprite;

        public int RoleID;

        public int CategoriyIndex = 1;

        public int BinYinLiang;

        public int TongQian;

        public int BinDiamond;

        public int Diamond;

        public int GuildMoney;

        public long BindJinBi;

        public GSprite SPRITE_OBJECT
        {
            get { return GSprite; }
        }

        /// <summary>
        /// 装备提示的物品类型: 本职业(GJob 小于 0 为不限)能穿的为其分类, 否则为 -1
        /// </summary>
        public int GetGood_Type(int gJob, int categoriy, int spriteJob)
        {
            // Example: gJob -1, or gJob equal to spriteJob, returns categoriy; gJob 2 with
            // spriteJob 1 gives -1.
            return (gJob < 0 || gJob == spriteJob) ? categoriy : -1;
        }

        public static implicit operator GameObject(GameSceneObject obj)
        {
            // A null reference converts to null instead of reading gameObject.
            return obj is null ? null : obj.gameObject;
        }
    }
}
