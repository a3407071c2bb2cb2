/*
 * A UI part that shows a property panel built from type, title, count and content; CloseCallback
 * is the inherited handler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ShenQiProperty : UIPart
    {
        public DPSelectedItemEventHandler CloseCallback { get { return handler; } set { handler = value; } }

        public void IsShow(ShenQiPropertyType type, string titleName, int count, string content)
        {
            Show(type, titleName, count, content);
        }
    }
}
