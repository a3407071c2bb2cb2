using AldaRix.GameEngine.Spr;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The play zone's UI layers: Root and Container under the zone's own object, whose children are Children.
    /// </summary>
    public class BasePlayZone : Super
    {
        private SpriteSL root;
        private SpriteSL container;

        public SpriteSL Root
        {
            get { return root ?? (root = AddLayer("Root")); }
        }

        public SpriteSL Container
        {
            get { return container ?? (container = AddLayer("Container")); }
        }

        public UIElementCollection Children
        {
            get { return new UIElementCollection(transform); }
        }

        protected virtual void Awake()
        {
            GData.GlobalPlayZone = this as PlayZone;
            GData.PlayZoneRoot = this;
        }

        private SpriteSL AddLayer(string name)
        {
            SpriteSL layer = U3DUtils.NEW<SpriteSL>(name);
            Children.Add(layer);
            return layer;
        }
    }
}
