/*
 * Component on a sprite node that holds the sprite's game state as plain fields, with helpers that
 * tie it to the scene. Setting Action stores the action and resolves ActionName through
 * Global.GetActionName using the current InSafeRegion. A later change to InSafeRegion therefore
 * only shows after Action is set again. Root wraps the node's transform in an ObjectCanvas on
 * first access, and FindName and Remove go through it. AddHeadText creates a HUDTextCustom child
 * on first use.
 */
using AldaRix.Drawing;
using AldaRix.GameEngine.Interface;
using AldaRix.GameEngine.Logic;
using Control;
using Server.Data;
using UnityEngine;

namespace AldaRix.GameEngine.Sprite
{
    /// <summary>
    /// 场景精灵(角色, 怪物, NPC...), 挂在精灵节点上的组件
    /// </summary>
    public class GSprite : MonoBehaviour, IObject
    {
        private GActions action = GActions.Stand;

        private ObjectCanvas root;

        public string Name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public object Tag { get; set; }

        public ObjectCanvas Parent { get; set; }

        public int RoleID;

        public GSpriteTypes SpriteType;

        public int Direction;

        public double VLife;

        /// <summary>
        /// 锁定的目标名称
        /// </summary>
        public string LockObject;

        public Point Coordinate;

        public int Occupation;

        public WeaponStates WeaponState;

        public bool IsFlying;

        public bool InWater;

        public bool OnHorseEX;

        public bool IsCloneRole;

        public bool InSafeRegion;

        /// <summary>
        /// 当前释放的技能编号
        /// </summary>
        public int CurrentMagic;

        public int CellThickness = 1;

        /// <summary>
        /// 显示本精灵的场景对象
        /// </summary>
        public GameSceneObject PreObject;

        /// <summary>
        /// 当前动作播放的动画名称
        /// </summary>
        public string ActionName { get; private set; }

        public GActions Action
        {
            get { return action; }
            set
            {
                action = value;
                WrapMode wrapMode;
                // Only the animation name is kept; the wrap mode the lookup returns is discarded.
                ActionName = Global.GetActionName(this, value, InSafeRegion, out wrapMode);
            }
        }

        /// <summary>
        /// 子对象(特效等)的容器
        /// </summary>
        public ObjectCanvas Root
        {
            get
            {
                if (null == root)
                    root = new ObjectCanvas(transform);
                return root;
            }
        }

        public HUDTextCustom HeadText { get; private set; }

        /// <summary>
        /// 攻击动画的序号, 取当前技能的动作序号
        /// </summary>
        public int GetAttackNum(int action)
        {
            if (action != (int)GActions.Attack)
                return 1;

            Server.ConfigData.MagicInfoVO magicInfo = Global.ConfigMagicInfos.GetMaigcInfoVOByCode(CurrentMagic);
            // The skill's configured ActionIndex picks the attack animation: ActionIndex 3 gives
            // 3, while 0, a negative value or no entry for CurrentMagic falls back to 1, as does
            // any non-attack action.
            if (null == magicInfo || magicInfo.ActionIndex <= 0)
                return 1;
            return magicInfo.ActionIndex;
        }

        public void AddHeadText(string text, Color color, float stayDuration, float offsetX, float fontSize, HUDTextCustom.TextType textType)
        {
            if (null == HeadText)
            {
                // Created once per sprite and parented without keeping world position, so it sits
                // at the node's local origin and later texts reuse it.
                GameObject headText = new GameObject("HeadText");
                headText.transform.SetParent(transform, false);
                HeadText = headText.AddComponent<HUDTextCustom>();
            }
            HeadText.Add(text, color, stayDuration, offsetX, fontSize, textType);
        }

        /// <summary>
        /// 由外部效果处理的死亡: 不播放死亡动作, 身体直接隐藏
        /// </summary>
        public void ExternalDeath()
        {
            // Sets the field rather than Action, so no name lookup runs and ActionName keeps the
            // previous animation.
            action = GActions.Death;
            gameObject.SetActive(false);
        }

        public IObject FindName(string name)
        {
            return Root.FindName(name);
        }

        public void Remove(IObject obj)
        {
            Root.Children.Remove(obj);
        }

        public void Destroy()
        {
            // Destroys the whole node, so the HeadText child and anything else under its transform
            // go with it.
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
