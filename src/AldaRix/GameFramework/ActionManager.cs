namespace AldaRix.GameFramework
{
    public class ActionManager : IActionManager
    {
        private float scale = 1f;

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
    }
}
