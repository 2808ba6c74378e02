using System;
using UnityEngine;

namespace CoreScript.MissionAndItems.TutorialItems
{
    /// <summary>
    /// An item with a tutorial; the items of one category share one tutorial flag.
    /// </summary>
    [Serializable]
    public class MyItem
    {
        public ItemName name;
    }

    [Serializable]
    public class ItemName
    {
        [SerializeField] private string category;

        public string GetCategory => category;
    }
}
