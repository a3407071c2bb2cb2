/*
 * A map UI part that carries the boss, teleport, line and map code used for path-finding, with two
 * callbacks: DPSelectItem, the inherited handler, and FindRoad, a separate field.
 */
namespace AldaRix.GameEngine.Logic
{
    public class KuafuzhuxianMap : UIPart
    {
        public DPSelectedItemEventHandler DPSelectItem { get { return handler; } set { handler = value; } }

        public DPSelectedItemEventHandler FindRoad;
        public int BossID;
        public int TeleportID;
        public int MapLineID;
        public int MapCode;
        public bool BAutoFindOneRode;
        public bool BComeFromTTaskBoxMini;

        /// <summary>The find-road button.</summary>
        public void OnFindRoadClick()
        {
            // FindRoad is a plain public field that may never be assigned; in that case the click
            // does nothing.
            if (null != FindRoad)
            {
                FindRoad(this, new DPSelectedItemEventArgs());
            }
        }

        /// <summary>Closing the map raises Type -10.</summary>
        public override void OnCloseClick()
        {
            // The close event goes through Raise and not FindRoad, so listeners on the inherited
            // handler tell it apart by Type -10.
            Raise(new DPSelectedItemEventArgs { Type = -10 });
        }
    }
}
