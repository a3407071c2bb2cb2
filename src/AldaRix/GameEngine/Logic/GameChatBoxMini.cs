using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The small chat box of the main screen, with its auto-fight (GuaJi) icon.
    /// </summary>
    public class GameChatBoxMini : MonoBehaviour
    {
        private GameObject guaJiIcon;

        public bool IsShowGuaJiIcon
        {
            set
            {
                if (null == guaJiIcon)
                {
                    guaJiIcon = new GameObject("GuaJiIcon");
                    guaJiIcon.transform.SetParent(transform, false);
                }
                guaJiIcon.SetActive(value);
            }
        }
    }
}
