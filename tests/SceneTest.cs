using System;
using System.Collections.Generic;
using CoreScript.Managers;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoreScript.Tests
{
    /// <summary>
    /// Each test starts the program anew, with PlayerPrefs cleared, and records the game statuses
    /// raised.
    /// </summary>
    public abstract class SceneTest
    {
        protected readonly List<GameStatus> statuses = new List<GameStatus>();

        protected SceneTest()
        {
            PlayerPrefs.DeleteAll();
            Restart();
        }

        /// <summary>A new start of the program, which keeps the saved PlayerPrefs.</summary>
        protected void Restart()
        {
            Host.Reset();
            GameStatusData.Instance.responseGameStatus += (status, index) => statuses.Add(status);
        }

        protected static T Add<T>(string name, params (string field, object value)[] fields) where T : Component, new() =>
            Host.Add<T>(new GameObject(name), fields);

        protected static void Run(float seconds) => Host.Step(frames: (int) Math.Ceiling(seconds * 60) + 1);
    }
}
