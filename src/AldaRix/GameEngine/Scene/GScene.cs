/*
 * Holds the current map's state: the map code, which is -1 until one is set, the stall flag, and a
 * pending auto-path request that AutoFindRoad records and CancelAutoFindRoad switches off. Nothing
 * here moves the player. It also shows or hides scene objects named "GuangMu_" plus an ID,
 * creating a missing one under the scene object root.
 */
using AldaRix.Drawing;
using AldaRix.GameEngine.Decoration;
using AldaRix.GameEngine.Interface;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Object;

namespace AldaRix.GameEngine.Scene
{
    /// <summary>
    /// 当前游戏场景(Global.Data.GameScene)
    /// </summary>
    public class GScene
    {
        public int MapCode = -1;
        public bool InStalling;
        public bool AutoFinding;
        public int AutoFindMapCode;
        public Point AutoFindTarget;
        public int AutoFindRange;
        public ExtActionTypes AutoFindAction;

        public int GetMapCode()
        {
            return MapCode;
        }

        public bool IsInStalling()
        {
            return InStalling;
        }

        /// <summary>
        /// 自动寻路到地图的某点, 到达距离range内后执行extAction
        /// </summary>
        public void AutoFindRoad(int mapCode, Point toPoint, int range = 0, ExtActionTypes extAction = ExtActionTypes.EXTACTION_NONE)
        {
            AutoFindMapCode = mapCode;
            AutoFindTarget = toPoint;
            AutoFindRange = range;
            AutoFindAction = extAction;
            AutoFinding = true;
        }

        /// <summary>
        /// 取消自动寻路, clearAction为true时同时取消到达后的动作
        /// </summary>
        public void CancelAutoFindRoad(bool clearAction)
        {
            // Map, target and range keep their old values; only the flag and, when asked, the
            // action are reset.
            AutoFinding = false;
            if (clearAction)
            {
                AutoFindAction = ExtActionTypes.EXTACTION_NONE;
            }
        }

        /// <summary>
        /// 设置光幕状态: 光幕是场景对象 GuangMu_ID(Tag 为状态), 状态非0时显示
        /// </summary>
        public void SetGuangMuState(int guangMuID, int state, bool force, int mapCode)
        {
            IObject guangMu = ObjectsManager.FindObject("GuangMu_" + guangMuID);
            if (null == guangMu)
            {
                // The object is created on first use, so a state set before it exists is still
                // kept.
                guangMu = U3DUtils.NEW<GDecoration>("GuangMu_" + guangMuID);
                ObjectsManager.Add(guangMu);
            }
            // Tag keeps the exact state, e.g. 2, while the object is active for any non-zero
            // state.
            guangMu.Tag = state;
            guangMu.gameObject.SetActive(0 != state);
        }

        public void SetGuangMuStateAll(int state)
        {
            // Only direct children of the root are checked, and no missing objects are created
            // here.
            foreach (IObject obj in ObjectsManager.Root.Children)
            {
                if (obj.Name.StartsWith("GuangMu_"))
                {
                    obj.Tag = state;
                    obj.gameObject.SetActive(0 != state);
                }
            }
        }
    }
}
