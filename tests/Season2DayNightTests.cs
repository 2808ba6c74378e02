/*
 * Tests a day-night controller that is given the night object, two season-two missions and a
 * matching isActive array. On start and on each mission refresh, the controller should set the
 * night object on or off from the entry of a listed mission that is done. It should ignore
 * missions outside the list or not done, and keep reacting after being disabled and enabled.
 */
using CoreScript.Managers;
using CoreScript.MissionAndItems;
using UnityEngine;
using Xunit;
using static CoreScript.MissionAndItems.Season2Missions;

namespace CoreScript.Tests
{
    public class Season2DayNightTests : SceneTest
    {
        private readonly Season2Missions missions;
        private readonly GameObject night;

        public Season2DayNightTests()
        {
            night = new GameObject("Night");
            missions = Resources.Load<Season2Missions>("Mission/S2MissionItems");
        }

        private Season2DayNightController StartController()
        {
            // The lists pair by index: S2Mission01 turns the night off and S2Mission02 turns it
            // on.
            var controller = Add<Season2DayNightController>("DayNight", ("gameObject", night),
                ("s2ListOfMission", new[] { S2MissionName.S2Mission01, S2MissionName.S2Mission02 }), ("isActive", new[] { false, true }));
            Host.Step();
            return controller;
        }

        private void Finish(S2MissionName mission, bool done = true)
        {
            missions.s2Mission[(int) mission].infoForMission.missionIsDone = done;
            missions.refresh(mission);
        }

        [Fact]
        public void StartAppliesTheLastDoneMissionOfTheList()
        {
            // Night starts off, so its active state afterwards comes from S2Mission02, the later
            // of the two done missions.
            night.SetActive(false);
            missions.s2Mission[0].infoForMission.missionIsDone = true;
            missions.s2Mission[1].infoForMission.missionIsDone = true;
            StartController();
            Assert.True(night.activeSelf);
        }

        [Fact]
        public void ARefreshAppliesAListedDoneMissionAfterRefreshesThatApplyNone()
        {
            StartController();
            Finish(S2MissionName.S2Mission03);
            // Neither refresh changes anything: S2Mission03 is not listed and S2Mission02 is not
            // done, so night keeps its starting state.
            Finish(S2MissionName.S2Mission02, done: false);
            Assert.True(night.activeSelf);
            Finish(S2MissionName.S2Mission01);
            Assert.False(night.activeSelf);
        }

        [Fact]
        public void ARefreshStillAppliesAfterTheControllerIsDisabledAndEnabled()
        {
            var controller = StartController();
            controller.enabled = false;
            controller.enabled = true;
            Finish(S2MissionName.S2Mission01);
            Assert.False(night.activeSelf);
        }
    }
}
