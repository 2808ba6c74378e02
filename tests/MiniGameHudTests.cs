/*
 * Runs a MiniGameHudController over a sand bar, a sand particle system and three stars lost at 9,
 * 6 and 3 seconds of remaining time, checking the countdown, the answer check and hints. StartHud
 * appends each test's fields after the defaults, which is how the hint test overrides starCount.
 * Results come from the sand height, each star's isStarLost flag, animator states and particle
 * counts, the recorded statuses and the hud's events.
 */
using System.Linq;
using CoreScript.Hud;
using CoreScript.Managers;
using UnityEngine;
using Xunit;

namespace CoreScript.Tests
{
    public class MiniGameHudTests : SceneTest
    {
        private readonly Camera mainCamera;
        private readonly RectTransform sand;
        private readonly ParticleSystem sandParticle;
        private readonly MiniGameHudLostStar[] stars;

        public MiniGameHudTests()
        {
            mainCamera = Add<Camera>("Main Camera");
            sand = Add<RectTransform>("Sand");
            sandParticle = Add<ParticleSystem>("SandParticle");
            stars = new[] { 9f, 6f, 3f }.Select(lostTime =>
            {
                var star = new GameObject("Star");
                return Host.Add<MiniGameHudLostStar>(star, ("animator", star.AddComponent<Animator>()),
                    ("starParticle", star.AddComponent<ParticleSystem>()), ("lostTime", lostTime));
            }).ToArray();
        }

        private MiniGameHudController StartHud(float timer, params (string, object)[] fields)
        {
            // The hud sits on an object with a Canvas, whose worldCamera the first test expects to
            // be the Main Camera.
            var canvas = new GameObject("MiniGameHud");
            canvas.AddComponent<Canvas>();
            var hud = Host.Add<MiniGameHudController>(canvas, new (string, object)[]
            {
                ("stars", stars), ("sand", sand), ("sandParticle", sandParticle), ("timer", timer), ("starCount", 3)
            }.Concat(fields).ToArray());
            Host.Step();
            return hud;
        }

        private static Animator Animator(Component star) => star.GetComponent<Animator>();
        private static ParticleSystem Particle(Component star) => star.GetComponent<ParticleSystem>();

        [Fact]
        public void TimerGrowsSandDropsEachStarOnceAndReportsTheLossOnce()
        {
            var hud = StartHud(10f);
            Assert.Equal(new[] { GameStatus.MiniGame }, statuses);
            Assert.Same(mainCamera, hud.GetComponent<Canvas>().worldCamera);

            // A 10 s timer after 2 s leaves 8 s: below the first star's 9 but above the second's
            // 6, so the first star fades with StarFade and one particle while the second stays.
            Run(2f);
            Assert.InRange(sand.sizeDelta.y, 49f, 52f);
            Assert.True(stars[0].isStarLost);
            Assert.Equal(new[] { "StarFade" }, Animator(stars[0]).playedStates);
            Assert.Equal(1, Particle(stars[0]).particleCount);
            Assert.False(stars[1].isStarLost);
            Assert.False(sandParticle.isStopped);

            // After 11 s in all time is out: the sand particles stop, LoosPopup follows MiniGame
            // once, and every star has emitted one particle.
            Run(9f);
            Assert.True(sandParticle.isStopped);
            Assert.Equal(new[] { GameStatus.MiniGame, GameStatus.LoosPopup }, statuses);
            Assert.All(stars, star => Assert.Equal(1, Particle(star).particleCount));
        }

        [Fact]
        public void OnlyOneIsARightAnswerAndItFreezesTheTimer()
        {
            var hud = StartHud(2f);
            var checks = 0;
            hud.checkEvent += () => checks++;
            hud.CheckEvent();
            Assert.Equal(1, checks);

            // 2 is rejected and 1 accepted; a wrong answer leaves checkNow false.
            Assert.False(hud.CheckGame(2));
            Assert.False(hud.checkNow);
            Assert.True(hud.CheckGame(1));
            // After the right answer the sand stops growing and the 2 s timer never runs out, even
            // 3 s later.
            var height = sand.sizeDelta.y;
            Run(3f);
            Assert.Equal(height, sand.sizeDelta.y);
            Assert.DoesNotContain(GameStatus.LoosPopup, statuses);
        }

        [Fact]
        public void HintTakesTheNextStarNotLostWhileEnabledAndStarsRemain()
        {
            // A 60 s timer keeps time from taking stars; starCount 2 caps hints at two.
            var hud = StartHud(60f, ("starCount", 2));
            var hints = 0;
            hud.hint += () => hints++;
            // Without bottomIsEnable the hint is ignored and the event is not raised.
            hud.Hint();
            Assert.Equal(0, hints);

            Host.Set(hud, "bottomIsEnable", true);
            hud.Hint();
            Assert.True(stars[0].isStarLost);
            // The first star is still fading: the second hint must take the next one.
            hud.Hint();
            Assert.True(stars[1].isStarLost);
            hud.Hint();
            Assert.False(stars[2].isStarLost);
            Assert.Equal(2, hints);
            // Only the two hinted stars have emitted a particle.
            Run(1f);
            Assert.Equal(new[] { 1, 1, 0 }, stars.Select(star => Particle(star).particleCount));
        }
    }
}
