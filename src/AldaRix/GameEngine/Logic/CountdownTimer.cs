/*
 * Unity component that counts down from Begin. It updates an optional label each frame and runs
 * OnEnd once the time is up.
 */
using System;
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 倒计时: 每帧把剩余整秒数写到 Label 上, 到时执行 OnEnd 并销毁所在的对象
    /// </summary>
    public class CountdownTimer : MonoBehaviour
    {
        public float EndTime;

        public Action OnEnd;

        public UILabel Label;

        public static CountdownTimer Begin(GameObject go, int seconds, Action onEnd)
        {
            CountdownTimer timer = go.AddComponent<CountdownTimer>();
            // Uses Time.time, so the countdown follows scaled game time.
            timer.EndTime = Time.time + seconds;
            timer.OnEnd = onEnd;
            return timer;
        }

        private void Update()
        {
            float left = EndTime - Time.time;
            if (null != Label)
            {
                // Example: 2.1 seconds left shows 3.
                Label.text = ((int)Math.Ceiling(left)).ToString();
            }
            if (left <= 0f)
            {
                if (null != OnEnd)
                {
                    OnEnd();
                }
                // Destroys the whole GameObject passed to Begin, not just this timer.
                Destroy(gameObject);
            }
        }
    }
}
