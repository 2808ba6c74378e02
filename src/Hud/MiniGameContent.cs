/*
 * Represents one mini-game tile and decides whether it is locked. On each enable it checks the
 * unlock mission for its season: a Season1 tile reads missionToUnlockMiniGame and a Season2 tile
 * reads s2MissionToUnlockMiniGame. A finished mission hides the lock icon. LockAnimation plays the
 * Lock trigger and a sound only while the tile is locked.
 */
using CoreScript.Managers;
using CoreScript.MissionAndItems.Missions;
using static CoreScript.MissionAndItems.Season2Missions;
using CoreScript.Scene;
using UnityEngine;
using UnityEngine.UI;

namespace CoreScript.Hud
{
    public class MiniGameContent     :   MonoBehaviour
    {
        [SerializeField] private Season season;
        public MissionName missionToUnlockMiniGame;
        public S2MissionName s2MissionToUnlockMiniGame;
        public Image image;
        public Sprite onSprite;
        public Sprite offSprite;
        [SerializeField] private Button button;
        [SerializeField] private GameObject lockIcon;
        [SerializeField] private Animator lockAnimator;
        [SerializeField] private AudioData lockAudioData;
        private static readonly int Lock = Animator.StringToHash("Lock");
        public bool isLocked;

        /// <summary>
        /// The season as an int, which MiniGameMenu compares with AssetLoader's current
        /// seasonIndex.
        /// </summary>
        public int SeasonIndex => (int) season;
        
        private void OnEnable()
        {
            UnlockMiniGame();
        }

        private void UnlockMiniGame()
        {
            if (season == Season.Season1 && PlayerPrefsManager.GetMiniGameStatus(missionToUnlockMiniGame))
            {
                lockIcon.SetActive(false);
                isLocked = false;
            }
            else if (season == Season.Season2 && PlayerPrefsManager.GetMiniGameStatus(s2MissionToUnlockMiniGame))
            {
                lockIcon.SetActive(false);
                isLocked = false;
            }
            else isLocked = true;
        }

        public void LockAnimation()
        {
            if (!isLocked) return;
            lockAnimator.SetTrigger(Lock);
            SoundManagerData.Instance.PlayFx(lockAudioData);
        }
    }
}
