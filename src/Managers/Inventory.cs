using System.Collections.Generic;
using CoreScript.MissionAndItems.Missions;
using UnityEngine;

namespace CoreScript.Managers {
    /// <summary>
    /// The items the player holds.
    /// </summary>
    public class Inventory : MonoBehaviour {
        public List<NameItem> items = new List<NameItem>();

        /// <summary>
        /// Removes only the first matching item; an item not held is ignored.
        /// </summary>
        public void RemoveItem(NameItem item) {
            items.Remove(item);
        }
    }
}
