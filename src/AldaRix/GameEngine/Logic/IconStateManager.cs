namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 主界面图标开启状态: 角色的 SystemOpenValue 中第 iconIndex 位为 1 时开启
    /// </summary>
    public static class IconStateManager
    {
        public static bool IsOpen(int iconIndex)
        {
            return Global.IsSystemOpen(iconIndex);
        }
    }
}
