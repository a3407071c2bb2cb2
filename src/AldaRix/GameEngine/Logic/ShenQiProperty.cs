namespace AldaRix.GameEngine.Logic
{
    public class ShenQiProperty : UIPart
    {
        public DPSelectedItemEventHandler CloseCallback { get { return handler; } set { handler = value; } }

        public ShenQiPropertyType Type;

        public void IsShow(ShenQiPropertyType type, string titleName, int count, string content)
        {
            Type = type;
            Show(type, titleName, count, content);
        }
    }
}
