using UnityEngine;

namespace CoreScript.Hud
{
    /// <summary>
    /// The full-screen fade that covers a change of screen or scene.
    /// </summary>
    public class FadeScreen     :   MonoBehaviour
    {
        private static readonly int Fade = Animator.StringToHash("FadeIn");
        [SerializeField] private Animator animator;

        public void FadeIn()
        {
            animator.SetTrigger(Fade);
        }
    }
}
