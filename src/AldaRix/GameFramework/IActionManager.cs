/*
 * Contract that Framework hands out for the shared Scale value; ActionManager implements it.
 */
namespace AldaRix.GameFramework
{
    public interface IActionManager
    {
        // 动作播放速度
        float Scale { get; set; }
    }
}
