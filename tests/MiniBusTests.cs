/*
 * Builds a MiniBus controller around a bus with a test Animator, start and end points at x -20 and
 * 20, a station at the origin and two wheels. It checks two runs: leaving the stop when the saved
 * bus flag is set, and arriving at the stop after CallMiniBus is set. Position, active state,
 * wheel rotation, the Idle and Stop triggers and BusIsComing are read after stepped frames or
 * timed runs.
 */
using CoreScript.Managers;
using UnityEngine;
using Xunit;

namespace CoreScript.Tests
{
    public class MiniBusTests : SceneTest
    {
        private static readonly int Idle = Animator.StringToHash("Idle");
        private static readonly int Stop = Animator.StringToHash("Stop");
        private readonly Transform bus, firstPos, busStation, wheel;
        private readonly Animator body;

        public MiniBusTests()
        {
            bus = new GameObject("MiniBus").transform;
            body = bus.gameObject.AddComponent<Animator>();
            (firstPos, busStation, wheel) = (new GameObject("First").transform, new GameObject("Station").transform, new GameObject("Wheel").transform);
            firstPos.position = new Vector3(-20, 0);
        }

        private MiniBus StartBus()
        {
            var endPos = new GameObject("End").transform;
            endPos.position = new Vector3(20, 0);
            // A take-off curve held at 1 and a speed of 1 keep the motion even.
            var miniBus = Add<MiniBus>("MiniBusController", ("takeOffAnimationCurve", new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1))),
                ("miniBus", bus), ("bodyAnimator", body), ("speed", 1f), ("firstPos", firstPos), ("busStation", busStation),
                ("endPosStation", endPos), ("wheel01", wheel), ("wheel02", new GameObject("Wheel2").transform), ("timeBreakForWheels", 1f));
            Host.Step();
            return miniBus;
        }

        [Fact]
        public void WithTheBusFlagTheBusLeavesTheStopAndIsPutBackNearTheEnd()
        {
            // The flag is consumed on start: it is cleared, the hidden bus appears just past the
            // station at x 0.1 to 1, and Idle fires.
            PlayerPrefsManager.SetBusStatus(true);
            bus.gameObject.SetActive(false);
            StartBus();
            Assert.False(PlayerPrefsManager.GetBusStatus());
            Assert.True(bus.gameObject.activeSelf);
            Assert.InRange(bus.position.x, 0.1f, 1f);
            Assert.Contains(Idle, body.triggers);
            Assert.NotEqual(0, wheel.eulerAngles.z);

            // Three seconds later the bus is hidden and back at firstPos, x -20.
            Run(3f);
            Assert.False(bus.gameObject.activeSelf);
            Assert.Equal(-20, bus.position.x);
        }

        [Fact]
        public void ACalledBusComesToTheStopAndIsThereHalfASecondLater()
        {
            bus.position = firstPos.position;
            bus.gameObject.SetActive(false);
            var miniBus = StartBus();
            Assert.False(bus.gameObject.activeSelf);
            miniBus.CallMiniBus = true;
            // Steps until Stop fires, capped at 600 frames so a bus that never stops fails the
            // assertions instead of hanging.
            for (int frame = 0; frame < 600 && !body.triggers.Contains(Stop); frame++) Host.Step();
            Assert.True(bus.gameObject.activeSelf);
            Assert.InRange(bus.position.x, -0.3f, 0f);
            Assert.NotEqual(0, wheel.eulerAngles.z);
            Assert.False(miniBus.BusIsComing);

            // BusIsComing turns true between 0.4 s and 0.6 s after the stop, with Stop fired once.
            Run(0.4f);
            Assert.False(miniBus.BusIsComing);
            Run(0.2f);
            Assert.True(miniBus.BusIsComing);
            Assert.Equal(new[] { Stop }, body.triggers);
        }
    }
}
