// The start: runs the main-menu scene in the stand-in host, presses the buttons named on the
// command line in turn (touch, play, minigame, setting, bill, register) and prints each game
// status that the game raises.
using System;
using CoreScript.Managers;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var scene = new MainMenuScene();
            GameStatusData.Instance.responseGameStatus += (status, index) => Console.WriteLine($"GameStatus: {status}");
            Host.Step(frames: 90);
            foreach (var name in args)
            {
                if (!scene.buttons.TryGetValue(name, out var button))
                {
                    Console.Error.WriteLine($"No button '{name}'; the buttons are {string.Join(", ", scene.buttons.Keys)}");
                    return 2;
                }
                Console.WriteLine($"Press: {name}");
                Host.Press(button);
                Host.Step(frames: 30);
            }
            return 0;
        }
    }
}
