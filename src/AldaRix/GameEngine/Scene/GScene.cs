using System.Collections.Generic;
using AldaRix.Drawing;
using AldaRix.GameEngine.Logic;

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
        public Dictionary<int, int> GuangMuStates = new Dictionary<int, int>();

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
            AutoFinding = false;
            if (clearAction)
            {
                AutoFindAction = ExtActionTypes.EXTACTION_NONE;
            }
        }

        /// <summary>
        /// 设置光幕状态
        /// </summary>
        public void SetGuangMuState(int guangMuID, int state, bool force, int mapCode)
        {
            GuangMuStates[guangMuID] = state;
        }

        public void SetGuangMuStateAll(int state)
        {
            foreach (int id in new List<int>(GuangMuStates.Keys))
            {
                GuangMuStates[id] = state;
            }
        }
    }
}
