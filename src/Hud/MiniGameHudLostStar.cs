using System.Collections;
using CoreScript.Managers;
using UnityEngine;

namespace CoreScript.Hud
{
    /// <summary>
    /// One star icon. It is marked lost when its fade and particle sequence starts, 0.8 seconds
    /// in total.
    /// </summary>
    public class MiniGameHudLostStar    :   MonoBehaviour
    {
        [SerializeField] private Animator animator;
        private const float FirstTime = 0.4f;
        private const float SecondTime = 0.4f;
        public bool isStarLost;
        public float lostTime;
        [SerializeField] private ParticleSystem starParticle;
        
        public void StarLost()
        {
            // Marked at once, so repeat calls during the fade don't start the sequence again.
            if(isStarLost) return;
            isStarLost = true;
            animator.Play("StarFade");
            StartCoroutine(Timer());
        }

        private IEnumerator Timer()
        {
            yield return Yielding.Get(FirstTime);
            starParticle.Emit(1);
            yield return Yielding.Get(SecondTime);
        }
    }
}
