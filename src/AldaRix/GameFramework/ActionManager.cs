/*
 * Holds the action playback speed, default 1; Framework registers it as the IActionManager.
 */
namespace AldaRix.GameFramework
{
    public class ActionManager : IActionManager
    {
        public float Scale { get; set; } = 1f;
    }
}
