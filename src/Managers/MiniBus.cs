/*
 * Drives a minibus on the map in two ways: one pass pulls it into the bus station when CallMiniBus
 * is set, and another drives it from the station to an end point when a saved bus flag is found at
 * start. Both run each LateUpdate, with the call pass first. Both move the bus by lerping from its
 * current position and spin the two wheels from the take-off curve. When the bus reaches the
 * station, BusIsComing turns true after a half-second delay so other code can react.
 */
using System.Collections;
using UnityEngine;


namespace CoreScript.Managers {
    public class MiniBus : MonoBehaviour {
        [SerializeField] AnimationCurve takeOffAnimationCurve;

        [SerializeField] Transform miniBus;
        [SerializeField] Animator bodyAnimator;
        [SerializeField] float speed;
        bool moveMiniBusOnload;
        [SerializeField] Transform firstPos;
        [SerializeField] Transform busStation;
        [SerializeField] Transform endPosStation;
        [SerializeField] Transform wheel01;
        [SerializeField] Transform wheel02;
        float time;
        [SerializeField] float timeTakeOffForWheels;
        [SerializeField] float timeBreakForWheels;
        const float Delay = .5f;

        float animationTimePosition = 1f;
        [SerializeField] float takeOffSpeed = 0.1f;

        // Animator Hash
        static readonly int Idle = Animator.StringToHash("Idle");
        static readonly int Stop = Animator.StringToHash("Stop");


        public bool CallMiniBus { private get; set; }
        public bool BusIsComing { get; private set; }


        void Start() {
            BusIsComing = false;

            // The saved flag is read only here. MinibusOnloadBehave clears it on its first frame,
            // so the drive-off plays only on the first load after the flag was set.
            moveMiniBusOnload = PlayerPrefsManager.GetBusStatus();

            if (moveMiniBusOnload) {
                miniBus.gameObject.SetActive(true);
                miniBus.position = busStation.position;
            }
        }


        void LateUpdate() {
            CallMinibus();
            MinibusOnloadBehave();
        }


        void MinibusOnloadBehave() {
            if (!moveMiniBusOnload)
                return;


            // change bus status to not onload, for not try to unlock bus lock again
            PlayerPrefsManager.SetBusStatus(false);


            time += Time.deltaTime;

            animationTimePosition = takeOffSpeed;
            // Lerping from the current position each frame eases the bus toward the end station.
            // With deltaTime 0.02 and a curve value of 1, each frame closes 2% of the remaining
            // gap.
            SetMinibusPosition(miniBus.position, endPosStation.position,
                takeOffAnimationCurve.Evaluate(time * takeOffSpeed));

            if (miniBus.gameObject.activeSelf) {
                bodyAnimator.SetTrigger(Idle);
            }

            timeTakeOffForWheels += Time.deltaTime;
            ControlWheelsRotation(timeTakeOffForWheels);


            // A sqrMagnitude of 5 means within about 2.24 units. The bus is then hidden and parked
            // at firstPos for a later call.
            if ((miniBus.position - endPosStation.position).sqrMagnitude <= 5) {
                miniBus.gameObject.SetActive(false);
                moveMiniBusOnload = false;
                miniBus.transform.position = firstPos.position;
            }
        }


        void CallMinibus() {
            if (!CallMiniBus)
                return;

            miniBus.gameObject.SetActive(true);

            if (!moveMiniBusOnload) {
                // A factor of 1 closes Time.deltaTime of the remaining gap per frame, so the
                // approach slows as the bus nears the station. The wheel timer counts down here.
                SetMinibusPosition(miniBus.position, busStation.position, 1f);
                timeBreakForWheels -= Time.deltaTime;
                ControlWheelsRotation(timeBreakForWheels);
            }

            if (Vector3.Distance(miniBus.position, busStation.position) < 5)
                animationTimePosition -= Time.deltaTime * 0.25f;


            // Arrival uses a 2D distance of 0.3, which ignores depth. On first arrival WaitForBus
            // clears CallMiniBus before its first yield, so this method returns early on later
            // frames.
            if (Vector2.Distance(miniBus.position, busStation.position) <= 0.30f
                && !moveMiniBusOnload)
                if (!BusIsComing) {
                    if (CallMiniBus)
                        bodyAnimator.SetTrigger(Stop);

                    StartCoroutine(WaitForBus());
                }
                else {
                    bodyAnimator.SetTrigger(Stop);
                }
        }


        void SetMinibusPosition(Vector3 startPos, Vector3 targetPos, float evaluateTime) {
            miniBus.position = Vector3.Lerp(startPos, targetPos, Time.deltaTime * evaluateTime);
        }


        void ControlWheelsRotation(float wheelTimer) {
            if (CallMiniBus) {
                wheel01.Rotate(Vector3.forward, 45 * takeOffAnimationCurve.Evaluate(wheelTimer * speed));
                wheel02.Rotate(Vector3.forward, 45 * takeOffAnimationCurve.Evaluate(wheelTimer * speed));
            }
            else {
                wheel01.Rotate(Vector3.forward, 45 * takeOffAnimationCurve.Evaluate(wheelTimer * takeOffSpeed));
                wheel02.Rotate(Vector3.forward, 45 * takeOffAnimationCurve.Evaluate(wheelTimer * takeOffSpeed));
            }
        }


        IEnumerator WaitForBus() {
            CallMiniBus = false;

            yield return Yielding.Get(Delay);

            BusIsComing = true;
        }
    }
}
