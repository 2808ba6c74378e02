using UnityEngine;

namespace CoreScript.Hud
{
    /// <summary>
    /// The season menu's pager: one page per season, one shown at a time.
    /// </summary>
    public class ContentInteraction     :   MonoBehaviour
    {
        [SerializeField] private GameObject[] seasonPages;
        private int indexNow;

        /// <summary>
        /// Steps one season right; at the last page nothing moves, as in MiniGameMenu.
        /// </summary>
        public void RightButton()
        {
            if (indexNow >= seasonPages.Length - 1) return;
            seasonPages[indexNow].SetActive(false);
            indexNow++;
            seasonPages[indexNow].SetActive(true);
        }
    }
}
