/*
 * Holds a single static integer, ClickNPC, that the main dialog UI shares.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 主界面对话
    /// </summary>
    public static class MainDialogUI
    {
        public static int ClickNPC;
    }
}
