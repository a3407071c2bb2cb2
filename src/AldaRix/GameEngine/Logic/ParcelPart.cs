using AldaRix.GameEngine.Spr;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The bag part: its size and the container its message boxes open in.
    /// </summary>
    public class ParcelPart : SpriteSL
    {
        public float Width;
        public float Height;

        public SpriteSL Container
        {
            get { return this; }
        }
    }
}
