/*
 * Runs a mini-game's HUD: a countdown shown as falling sand, three stars lost at set times or
 * through hints, and the lose check. Each Update lowers the timer and animates the sand until
 * checkNow is set, then drops every star whose lostTime is above the remaining time. If the timer
 * reaches zero first, it stops the particles and reports the lose popup once. CheckGame with 1
 * stops the clock as a win, and puzzles listen on hint and checkEvent.
 */
using CoreScript.Managers;
using NaughtyAttributes;
using UnityEngine;

namespace CoreScript.Hud
{
    public class MiniGameHudController  :   MonoBehaviour
    {
        #region Variables

        #region Singleton

        private static MiniGameHudController instance;

        public static MiniGameHudController Instance
        {
            get
            {
                // Found on first access and cached. FindObjectOfType gives null when no such
                // component exists in the scene.
                if (instance == null) instance = FindObjectOfType<MiniGameHudController>();
                return instance;
            }
        }
        #endregion

        public delegate void VoidEvent();
        public VoidEvent checkEvent;
        public VoidEvent hint;

        Camera myCamera;
        
        #region Star

        [Foldout("Star", true)]
        [SerializeField] private int starCount;
        [SerializeField] private MiniGameHudLostStar[] stars;
        /// <summary>
        /// Freezes the timer and blocks the lose check. A correct answer sets it, and so does the
        /// first lose.
        /// </summary>
        public bool checkNow;

        [SerializeField] private ParticleSystem sandParticle;

        #endregion

        #region Timer

        [Foldout("Timer", true)]
        [SerializeField] private RectTransform sand;
        [SerializeField] private float timer;
        private float enableTimer;

        /// <summary>
        /// Set by the scene; Hint does nothing while it is false.
        /// </summary>
        [SerializeField] private bool bottomIsEnable;
        #endregion



        #endregion

        #region Methods

        private void Start()
        {
            myCamera = Camera.main;
            GetComponent<Canvas>().worldCamera = myCamera;
            GameStatusData.Instance.responseGameStatus(GameStatus.MiniGame);
        }

        private void Update()
        {
            StarTimer();

            if (GameIsLose())
            {
                sandParticle.Stop();
                GameStatusData.Instance.responseGameStatus(GameStatus.LoosPopup);
            }
        }

        private bool GameIsLose()
        {
            // checkNow makes this true at most once, so the lose status is sent on a single frame
            // even though the timer stays at or below zero.
            if (!checkNow && timer <= 0)
            {
                checkNow = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        private void StarTimer()
        {
            if (!checkNow)
            {
                timer -= Time.deltaTime;
                
                var sandSizeDelta = sand.sizeDelta;
                // Grows the sand toward a height of 1725 at 25 units a second and moves the
                // emitter toward y 210 at 1/9 unit a second. Both movements ignore the timer's
                // value.
                sand.sizeDelta = Vector2.MoveTowards(sandSizeDelta, new Vector2(sandSizeDelta.x, 1725), Time.deltaTime * 25);
                var sandPosition = sandParticle.transform.position;
                sandPosition = Vector3.MoveTowards(sandPosition, new Vector3(sandPosition.x, 210), Time.deltaTime / 9);
                sandParticle.transform.position = sandPosition;
            }
                
            // Runs even after checkNow is set. With the timer frozen, no further star crosses its
            // time.
            LostStar();
        }



        private void LostStar()
        {
            // Needs at least three stars. For example, timer 20 with lostTimes 30, 15 and 5 loses
            // only the first star.
            if (timer < stars[0].lostTime && !stars[0].isStarLost)
                stars[0].StarLost();

            if (timer < stars[1].lostTime && !stars[1].isStarLost)
                stars[1].StarLost();

            if (timer < stars[2].lostTime && !stars[2].isStarLost)
                stars[2].StarLost();
        }

        public bool CheckGame(int trueNumber)
        {
            // Any value other than 1 returns false and leaves the game running.
            if (trueNumber == 1)
            {
                checkNow = true;
                return true;
            }

            return false;
        }

        public void Hint()
        {
            // Drops the first star not yet lost and calls the hint listeners once per click. A
            // star is marked lost when its fade starts, so a fading star is not chosen again.
            if (!bottomIsEnable || starCount <= 0) return;
            foreach (var star in stars)
            {
                if (star.isStarLost) continue;
                star.StarLost();
                starCount--;
                hint?.Invoke();
                return;
            }
        }
        public void CheckEvent()
        {
            // Lets the scene's puzzle run its own answer check. With no listeners, nothing
            // happens.
            checkEvent?.Invoke();
        }
        
        #endregion
    }
}
