/*
 * Gives global access to the OptionPopupData currently used. Instance loads the asset from
 * Resources on first use. If none is found, it creates a blank in-memory instance, so callers
 * always get an object back.
 */
using UnityEngine;

namespace CoreScript.Hud
{
    [CreateAssetMenu(fileName = "OptionPopupManager", menuName = "Data/HUD/OptionPopupManager")]
    public class OptionPopupManager     :   ScriptableObject
    {

        #region Variables

        private static OptionPopupManager instance;

        private const string PopupManagerPath = "HUD/OptionPopupManager";

        public static OptionPopupManager Instance
        {
            get
            {
                // Unity's overloaded bool check also treats a destroyed asset as missing, which
                // sends it down the reload path.
                if (!instance)
                {
                    instance = Resources.Load<OptionPopupManager>(PopupManagerPath);
                }
                if (!instance)
                {
                    instance = CreateInstance<OptionPopupManager>();
                }
                return instance;
            }
        }

        public OptionPopupData optionPopupData;

        #endregion
    }
}
