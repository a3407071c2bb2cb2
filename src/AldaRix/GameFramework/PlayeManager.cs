/*
 * Gets the main player from Global and scales player objects in place.
 */
using UnityEngine;
using AldaRix.GameEngine.Logic;

namespace AldaRix.GameFramework
{
    public class PlayeManager : IPlayeManager
    {
        public GameObject Main
        {
            get { return Global.GetMainPlayer(); }
        }

        public void Scale(GameObject player, float scale)
        {
            Vector3 s = player.transform.localScale;
            // Multiplies the current scale, so calls compound: a scale of 2 applied twice to
            // (1,1,1) gives (4,4,4).
            player.transform.localScale = new Vector3(s.x * scale, s.y * scale, s.z * scale);
        }
    }
}
