using CoreScript.Hud.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace CoreScript.Hud
{
    /// <summary>
    /// One dot per page; the dot of the page shown gets onSprite.
    /// </summary>
    public class Dots   :   MonoBehaviour, IDots
    {
        [SerializeField] private Image[] dots;
        [SerializeField] private Sprite onSprite;
        [SerializeField] private Sprite offSprite;
        private int indexNow;

        public int IndexNow
        {
            get => indexNow;
            set
            {
                indexNow = value;
                for (int i = 0; i < dots.Length; i++)
                {
                    // Only the dot at value gets onSprite. A value outside 0..Length-1 raises no
                    // error and turns every dot off.
                    dots[i].sprite = i == value ? onSprite : offSprite;
                }
            }
        }

        /// <summary>
        /// Shows or hides the dots without changing which one is on.
        /// </summary>
        public void DotsActivation(bool status)
        {
            foreach (var dot in dots)
            {
                dot.gameObject.SetActive(status);
            }
        }
    }
}
