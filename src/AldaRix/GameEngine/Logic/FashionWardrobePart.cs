namespace AldaRix.GameEngine.Logic
{
    public class FashionWardrobePart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }

        public byte Type;

        public void SetType(byte type)
        {
            Type = type;
            Show("Type", type);
        }
    }
}
