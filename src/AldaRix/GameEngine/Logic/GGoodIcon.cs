/*
 * Gives a goods icon a child UISprite named ZhanLiSprite, created on first read and parented to
 * the icon; later reads return that sprite, and a destroyed one is rebuilt.
 */
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// A goods icon with its fighting-power arrow.
    /// </summary>
    public class GGoodIcon : MonoBehaviour
    {
        private UISprite zhanLiSprite;

        public UISprite ZhanLiSprite
        {
            get
            {
                if (null == zhanLiSprite)
                {
                    zhanLiSprite = U3DUtils.NEW<UISprite>("ZhanLiSprite");
                    zhanLiSprite.transform.SetParent(transform, false);
                }
                return zhanLiSprite;
            }
        }
    }
}
