/*
 * Checks the static PlayerPrefsManager against storage that each test starts with cleared. Unset
 * keys give fixed defaults, and written values outlive a restart of the host. Difficulty is stored
 * only within 1 to 3. Keys taken per scene, season, mission or name stay apart, and counters rise
 * by one a call. Each clear method removes just its own keys.
 */
using CoreScript.Managers;
using CoreScript.MissionAndItems.Missions;
using CoreScript.Scene;
using Xunit;
using static CoreScript.MissionAndItems.Season2Missions;

namespace CoreScript.Tests
{
    public class PlayerPrefsManagerTests : SceneTest
    {
        [Fact]
        public void ValuesSurviveARestartAndUnsetOnesGiveTheirDefaults()
        {
            // With nothing saved, sound reads 1, both zooms 3.5, age 10, difficulty 0, clothes
            // Default and the name a fixed default string.
            Assert.Equal((1, 3.5f, 3.5f, 10, "نام", 0f, CharacterClothes.Default), (PlayerPrefsManager.GetSoundStatus(),
                PlayerPrefsManager.GetFirstCameraZoom(), PlayerPrefsManager.GetTargetCameraZoom(), PlayerPrefsManager.GetAge(),
                PlayerPrefsManager.GetName(), PlayerPrefsManager.GetDifficulty(), PlayerPrefsManager.GetClothes()));
            PlayerPrefsManager.SetSoundStatus(0);
            PlayerPrefsManager.SetTargetCameraZoom(4.25f);
            PlayerPrefsManager.SetName("Sara");
            PlayerPrefsManager.SetCloth(CharacterClothes.Casual);

            // Restart resets the host but keeps PlayerPrefs, so these reads come from storage
            // rather than from anything held in memory.
            Restart();
            Assert.Equal((0, 4.25f, "Sara", CharacterClothes.Casual), (PlayerPrefsManager.GetSoundStatus(),
                PlayerPrefsManager.GetTargetCameraZoom(), PlayerPrefsManager.GetName(), PlayerPrefsManager.GetClothes()));
        }

        [Fact]
        public void DifficultyIsSavedOnlyFromOneToThree()
        {
            // Each pair is a value passed in and the value then expected; after 2 is saved, 0.5,
            // 3.5 and NaN all leave it at 2, while 3 and 1 are taken, so both bounds count as in
            // range.
            foreach (var (difficulty, saved) in new[] { (2f, 2f), (0.5f, 2f), (3.5f, 2f), (float.NaN, 2f), (3f, 3f), (1f, 1f) })
            {
                PlayerPrefsManager.SetDifficulty(difficulty);
                Assert.Equal(saved, PlayerPrefsManager.GetDifficulty());
            }
        }

        [Fact]
        public void SceneSeasonAndMissionKeysAreKeptApartAndCountersCount()
        {
            PlayerPrefsManager.SetCheckpointStatus(ScenesList.Level1);
            PlayerPrefsManager.SetSceneForUnlockLevel(ScenesList.Level1, "open");
            PlayerPrefsManager.SetSeasonEndStatus(2, true);
            PlayerPrefsManager.SetShowNextSeason(1, true);
            PlayerPrefsManager.SetMiniGameStatus(S2MissionName.S2Mission01, true);
            // Two calls for the same scene give a count of 2, and a scene never counted reads 0;
            // the payment message counter does the same per season name.
            PlayerPrefsManager.SetScenePlayedCount(ScenesList.Level1);
            PlayerPrefsManager.SetScenePlayedCount(ScenesList.Level1);
            PlayerPrefsManager.SetPaymentMessageCont("Season1");
            PlayerPrefsManager.SetPaymentMessageCont("Season1");

            Assert.Equal((true, false), (PlayerPrefsManager.GetCheckpointStatus(ScenesList.Level1), PlayerPrefsManager.GetCheckpointStatus(ScenesList.Level2)));
            Assert.Equal(("open", ""), (PlayerPrefsManager.GetSceneForUnlockLevel(ScenesList.Level1), PlayerPrefsManager.GetSceneForUnlockLevel(ScenesList.Level2)));
            Assert.Equal((true, false), (PlayerPrefsManager.GetSeasonEndStatus(2), PlayerPrefsManager.GetSeasonEndStatus(1)));
            Assert.Equal((true, false), (PlayerPrefsManager.GetShowNextSeason(1), PlayerPrefsManager.GetShowNextSeason(2)));
            // A season-two mission and a season-one mission are stored under separate keys, so
            // marking one leaves the other false.
            Assert.Equal((true, false), (PlayerPrefsManager.GetMiniGameStatus(S2MissionName.S2Mission01), PlayerPrefsManager.GetMiniGameStatus(MissionName.Mission01)));
            Assert.Equal((2, 0), (PlayerPrefsManager.GetScenePlayedCount(ScenesList.Level1), PlayerPrefsManager.GetScenePlayedCount(ScenesList.Level2)));
            Assert.Equal((2, 0), (PlayerPrefsManager.GetPaymentMessageCount("Season1"), PlayerPrefsManager.GetPaymentMessageCount("Season2")));
        }

        [Fact]
        public void ClearMethodsDeleteTheirKeysOnly()
        {
            PlayerPrefsManager.SetZoomStatus(true);
            PlayerPrefsManager.SetFirstCameraZoom(5f);
            PlayerPrefsManager.SetTimeForZoom(2f);
            PlayerPrefsManager.SetCameraPosStatus(true);
            PlayerPrefsManager.SetTimeForChangeCameraPos(1f);
            PlayerPrefsManager.SetFirstBusInsideStatus(true);
            PlayerPrefsManager.SetDataStatus("received");
            // Intro is written twice, 3 then 4, yet after ClearVideoStatusCash both it and outro
            // read 0.
            PlayerPrefsManager.SetVideoCashStatus("intro", 3);
            PlayerPrefsManager.SetVideoCashStatus("outro", 1);
            PlayerPrefsManager.SetVideoCashStatus("intro", 4);
            // No clear method called here touches the bus status, so it is expected to stay true.
            PlayerPrefsManager.SetBusStatus(true);

            PlayerPrefsManager.ClearZoomCameraCash();
            PlayerPrefsManager.ClearPositionCameraCash();
            PlayerPrefsManager.ClearBusInsideCash();
            PlayerPrefsManager.ClearDataStatus();
            PlayerPrefsManager.ClearVideoStatusCash();

            // A cleared first zoom falls back to its 3.5 default, while the zoom time falls back
            // to 0.
            Assert.Equal((false, 3.5f, 0f), (PlayerPrefsManager.GetZoomStatus(), PlayerPrefsManager.GetFirstCameraZoom(), PlayerPrefsManager.GetTimeForZoom()));
            Assert.Equal((false, 0f), (PlayerPrefsManager.GetCameraPosStatus(), PlayerPrefsManager.GetTimeForChangeCameraPos()));
            Assert.Equal((false, ""), (PlayerPrefsManager.GetFirstBusInsideStatus(), PlayerPrefsManager.GetDataStatus()));
            Assert.Equal((0, 0, true), (PlayerPrefsManager.GetVideoCashStatus("intro"), PlayerPrefsManager.GetVideoCashStatus("outro"), PlayerPrefsManager.GetBusStatus()));
        }
    }
}
