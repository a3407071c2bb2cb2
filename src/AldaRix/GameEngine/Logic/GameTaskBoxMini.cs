using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The small task box of the main screen.
    /// </summary>
    public class GameTaskBoxMini : MonoBehaviour
    {
        public bool TaskCompletedEX;
    }
}
