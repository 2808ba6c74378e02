using CoreScript.Managers;
using Example;
using UnityEngine;
using Xunit;

namespace CoreScript.Tests
{
    public class MainMenuTests : SceneTest
    {
        [Fact]
        public void StartShowsMainMenuAndPlayMovesToSeasonMenu()
        {
            var scene = new MainMenuScene();
            Host.Step();
            Assert.Equal(new[] { GameStatus.MainMenu }, statuses);
            Assert.True(scene.screens[0].activeSelf);

            Host.Press(scene.buttons["play"]);
            Assert.Single(statuses);
            Host.Step();
            Assert.Equal(GameStatus.SeasonMenu, GameStatusData.Instance.StatusOfGame);
            Assert.True(scene.screens[1].activeSelf);
            Assert.False(scene.screens[0].activeSelf);
        }
    }
}
