/*
 * Measures frame rate by adding each frame's time until UpdateInterval passes, then sets FPS to
 * frames over elapsed time and starts over; OnGUI draws the latest value with one decimal.
 * Example: 30 frames in 0.5 give 60.
 */
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 帧率显示, 挂在主摄像机上
    /// </summary>
    public class FPSCounter : MonoBehaviour
    {
        public float UpdateInterval = 0.5f;

        public float FPS;

        private float accum;

        private int frames;

        private void Update()
        {
            accum += Time.deltaTime;
            frames++;
            if (accum >= UpdateInterval)
            {
                FPS = frames / accum;
                accum = 0f;
                frames = 0;
            }
        }

        private void OnGUI()
        {
            GUILayout.Label("FPS: " + FPS.ToString("F1"), new GUILayoutOption[0]);
        }
    }
}
