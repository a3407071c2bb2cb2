/*
 * Contract for reaching the main player's object and scaling a player object; PlayeManager
 * implements it.
 */
using UnityEngine;

namespace AldaRix.GameFramework
{
    public interface IPlayeManager
    {
        GameObject Main { get; }

        void Scale(GameObject player, float scale);
    }
}
