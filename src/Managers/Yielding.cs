using System.Collections.Generic;
using UnityEngine;

namespace CoreScript.Managers {
    /// <summary>
    /// One shared WaitForSeconds per duration, so coroutines don't make a new one for each wait.
    /// </summary>
    public static class Yielding {
        static readonly Dictionary<float, WaitForSeconds> waits = new Dictionary<float, WaitForSeconds>();

        public static WaitForSeconds Get(float seconds) {
            if (!waits.TryGetValue(seconds, out var wait)) {
                wait = new WaitForSeconds(seconds);
                waits[seconds] = wait;
            }
            return wait;
        }
    }
}
