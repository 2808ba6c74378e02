using CoreScript.MissionAndItems.Missions;
using static CoreScript.MissionAndItems.Season2Missions;
using CoreScript.MissionAndItems.TutorialItems;
using UnityEngine;

namespace CoreScript.Managers {
    /// <summary>
    /// Thin wrappers over PlayerPrefs; booleans are stored as 1/0 and read as true only when equal
    /// to 1, so a missing key reads as false.
    /// </summary>
    public static class PlayerPrefsManager {
        #region Constants

        /// <summary>
        /// Stored key strings; renaming one loses the value already saved on devices under the old
        /// name.
        /// </summary>
        const string SoundKey = "soundKey";
        const string DifficultyKey = "difficuty";
        const string SeasonKey = "season";
        const string LevelIndexKeyForSaving = "levelIndexForSaving";
        const string CurrentSceneKey = "currentSceneIndex";
        const string NextSceneToLoadKey = "SceneName";
        const string DialogStatus = "dialogStatus";
        const string CharacterPositionKey = "PositionKey";
        const string ItemIndexKey = "item_index";
        const string ComicNameKey = "Comic";
        const string ZoomStatusKey = "zoomStatus";
        const string FirstZoomKey = "zoomSize";
        const string CameraPosStatusKey = "posState";
        const string TargetZoomKey = "targetZoom";
        const string DelayStatusForZoomKey = "delayStatusForZoom";
        const string DelayTimeForZoomKey = "delayTimeForZoom";
        const string DelayStatusForCameraChangeKeyPos = "StatusForCameraChangePos";
        const string DelayTimeForChangeCameraPos = "delayTimeForChangeCameraPos";
        const string BusStatusKey = "busStatus";
        const string TutorialStatusKey = "TutorialStatus";
        const string BackgroundImageKey = "backgroudImage";
        const string UserAgeKey = "userAge";
        const string UserNameKey = "userName";
        const string UserInfoKey = "userInfo";
        const string LevelStatusKey = "levelStatusKey_";
        const string MiniGameStatusKey = "miniGameStatus_";
        const string LoadMiniGameMenuKey = "loadMiniGameMenu";
        const string NewMiniGameKey = "newMiniGame";
        const string CharacterClothesKey = "clothesKey";
        const string ClothesMaterialKey = "clothesMaterial";
        const string DoorSoundKey = "doorSound";
        const string RegisterKey = "register";
        const string InformationOnServerKey = "informationOnServer";
        const string DonateStatusKey = "donateStatus";
        const string DonateMessageCountKey = "donateMessageCount";
        const string FirstIntroKey = "firstIntro";
        const string FirstBusInside = "firstBusInside";
        const string MessageKey = "message";
        const string EndOfSeasonOneNotificationKey = "endOFSeasonOneNotification";
        const string PlayedCountKey = "playedCount";
        const string SeasonEndingKey = "seasonEnd";
        const string VideoCashStatusKey = "videoCashStatus";
        const string VideoCashNamesKey = "videoCashNames";
        const string DataReceivedStatusKey = "dataReceivedStatus";
        const string BagInventoryActivateKey = "bagInventoryActivate";
        const string NextSeasonShowKey = "nextSeasonShow";
        #endregion

        #region SoundKey

        public static void SetSoundStatus(int value) {
            PlayerPrefs.SetInt(SoundKey, value);
        }


        public static int GetSoundStatus() {
            // Defaults to 1 when never set, unlike most getters here that default to 0.
            return PlayerPrefs.GetInt(SoundKey, 1);
        }

        #endregion

        #region SceneManager

        public static void SetCheckpointStatus(Scene.ScenesList scene) {
            // Key is the prefix followed by the enum name, e.g. "levelIndexForSaving" + scene;
            // renaming an enum member loses its saved value.
            PlayerPrefs.SetInt($"{LevelIndexKeyForSaving}{scene}", 1);
        }


        public static bool GetCheckpointStatus(Scene.ScenesList scene) {
            return PlayerPrefs.GetInt($"{LevelIndexKeyForSaving}{scene}") == 1;
        }


        public static void SetSceneForUnlockLevel(Scene.ScenesList scene, string status) {
            PlayerPrefs.SetString($"{LevelStatusKey}{scene}", status);
        }


        public static string GetSceneForUnlockLevel(Scene.ScenesList scene) {
            return PlayerPrefs.GetString($"{LevelStatusKey}{scene}");
        }


        /// <summary>
        /// Read then write by one: a scene with no key becomes 1. The scene name comes before the
        /// suffix here, unlike the other per-scene keys.
        /// </summary>
        public static void SetScenePlayedCount(Scene.ScenesList scene) {
            var playedCount = GetScenePlayedCount(scene);
            PlayerPrefs.SetInt($"{scene}{PlayedCountKey}", playedCount + 1);
        }

        public static int GetScenePlayedCount(Scene.ScenesList scene) {
            return PlayerPrefs.GetInt($"{scene}{PlayedCountKey}");
        }
        

        /// <summary>
        /// Season one and season two missions share one prefix, so members with the same name in
        /// MissionName and S2MissionName share one stored key.
        /// </summary>
        public static void SetMiniGameStatus(MissionName missionName, bool status) {
            PlayerPrefs.SetInt($"{MiniGameStatusKey}{missionName}", status ? 1 : 0);
        }

        public static void SetMiniGameStatus(S2MissionName missionName, bool status) {
            PlayerPrefs.SetInt($"{MiniGameStatusKey}{missionName}", status ? 1 : 0);
        }


        public static bool GetMiniGameStatus(MissionName missionName) {
            return PlayerPrefs.GetInt($"{MiniGameStatusKey}{missionName}") == 1;
        }
        public static bool GetMiniGameStatus(S2MissionName missionName) {
            return PlayerPrefs.GetInt($"{MiniGameStatusKey}{missionName}") == 1;
        }


        public static void SetEnterFromMiniGameMenu(bool status) {
            PlayerPrefs.SetInt(LoadMiniGameMenuKey, status ? 1 : 0);
        }


        public static bool GetEnterFromMiniGameMenu() {
            return PlayerPrefs.GetInt(LoadMiniGameMenuKey) == 1;
        }


        public static void SetNewMiniGameAlarm(bool status) {
            PlayerPrefs.SetInt(NewMiniGameKey, status ? 1 : 0);
        }


        public static bool GetNewMiniGameAlarm() {
            return PlayerPrefs.GetInt(NewMiniGameKey) == 1;
        }

        public static void SetEndOfSeasonOneStatus(bool status) {
            PlayerPrefs.SetInt(EndOfSeasonOneNotificationKey, status ? 1 : 0);
        }

        public static bool GetEndOfSeasonOneNotification() {
            return PlayerPrefs.GetInt(EndOfSeasonOneNotificationKey) == 1;
        }

        /// <summary>
        /// One key per season number, e.g. "seasonEnd2" for season 2; any int is accepted.
        /// </summary>
        public static void SetSeasonEndStatus(int season, bool status) {
            PlayerPrefs.SetInt($"{SeasonEndingKey}{season}", status ? 1 : 0);
        }

        public static bool GetSeasonEndStatus(int season) {
            return PlayerPrefs.GetInt($"{SeasonEndingKey}{season}") == 1;
        }

        /// <summary>
        /// Separate from the season-end flags; records that the transition to the next season was
        /// already shown.
        /// </summary>
        public static void SetShowNextSeason(int seasonIndex, bool status) {
            PlayerPrefs.SetInt($"{NextSeasonShowKey}{seasonIndex}", status ? 1 : 0);
        }

        public static bool GetShowNextSeason(int seasonIndex) {
            return PlayerPrefs.GetInt($"{NextSeasonShowKey}{seasonIndex}") == 1;
        }

        /// <summary>
        /// set difficulty
        /// <param name="difficulty">float value</param>
        /// </summary>
        public static void SetDifficulty(float difficulty) {
            // Accepts only 1 to 3 inclusive; the negated form also rejects NaN. Out-of-range
            // values are logged and not saved, leaving the old value.
            if (!(difficulty >= 1) || !(difficulty <= 3)) {
                Debug.LogError("difficulty is out of range");
            }
            else {
                PlayerPrefs.SetFloat(DifficultyKey, difficulty);
            }
        }

        /// <summary>
        /// get difficulty
        /// </summary>
        /// <returns>return difficulty</returns>
        public static float GetDifficulty() {
            // Returns 0 when never set, which is outside the range that SetDifficulty accepts.
            return PlayerPrefs.GetFloat(DifficultyKey);
        }

        /// <summary>
        /// set scene count in scene asset
        /// </summary>
        public static void SetNextScene(int sceneIndex) {
            PlayerPrefs.SetInt(NextSceneToLoadKey, sceneIndex);
        }

        /// <summary>
        /// get next scene to load
        /// </summary>
        /// <returns>scene count in scene asset</returns>
        public static int GetNextScene() {
            return PlayerPrefs.GetInt(NextSceneToLoadKey);
        }

        /// <summary>
        /// set dialog status for load scene
        /// </summary>
        public static void SetNextSceneDialogStatus(bool state) {
            PlayerPrefs.SetInt(DialogStatus, state ? 1 : 0);
        }

        /// <summary>
        /// get dialog status for load scene
        /// </summary>
        public static bool GetNextSceneDialogStatus() {
            return PlayerPrefs.GetInt(DialogStatus) == 1;
        }

        public static void SetNextSceneDoorSound(bool state) {
            PlayerPrefs.SetInt(DoorSoundKey, state ? 1 : 0);
        }

        public static bool GetNextSceneDoorSound() {
            return PlayerPrefs.GetInt(DoorSoundKey) == 1;
        }

        #endregion

        #region LoadingByCheckPoint

        /// <summary>
        /// set character current position
        /// </summary>
        public static void SetCharacterPos(int loadPosIndex) {
            PlayerPrefs.SetInt(CharacterPositionKey, loadPosIndex);
        }

        /// <summary>
        /// get character current position index
        /// </summary>
        public static int GetCharacterPos() {
            return PlayerPrefs.GetInt(CharacterPositionKey);
        }

        #endregion

        #region CameraControllerInLoading

        #region Zoom

        /// <summary>
        /// set zoom status
        /// </summary>
        public static void SetZoomStatus(bool state) {
            PlayerPrefs.SetInt(ZoomStatusKey, state ? 1 : 0);
        }

        /// <summary>
        /// get zoom status
        /// </summary>
        public static bool GetZoomStatus() {
            // Zoom values default to 3.5 when absent, so clearing them below falls back to that
            // size.
            return PlayerPrefs.GetInt(ZoomStatusKey, 0) == 1;
        }

        /// <summary>
        /// set first camera zoom
        /// </summary>
        public static void SetFirstCameraZoom(float zoomSize) {
            PlayerPrefs.SetFloat(FirstZoomKey, zoomSize);
        }

        /// <summary>
        /// get first camera zoom
        /// </summary>
        public static float GetFirstCameraZoom() {
            return PlayerPrefs.GetFloat(FirstZoomKey, 3.5f);
        }

        /// <summary>
        /// set target camera zoom
        /// </summary>
        public static void SetTargetCameraZoom(float zoomSize) {
            PlayerPrefs.SetFloat(TargetZoomKey, zoomSize);
        }

        /// <summary>
        /// get target camera zoom
        /// </summary>
        public static float GetTargetCameraZoom() {
            return PlayerPrefs.GetFloat(TargetZoomKey, 3.5f);
        }

        /// <summary>
        /// Set status for camera zoom delay, true or false
        /// </summary>
        /// <param name="state">true for delay, false for not</param>
        public static void SetDelayStatusForCameraZoom(bool state) {
            PlayerPrefs.SetInt(DelayStatusForZoomKey, state ? 1 : 0);
        }

        /// <summary>
        /// Get camera zoom delay status
        /// </summary>
        /// <returns>true => delay, false => no delay</returns>
        public static bool GetDelayStatusForCameraZoom() {
            return PlayerPrefs.GetInt(DelayStatusForZoomKey) == 1;
        }

        /// <summary>
        /// set time for zoom delay
        /// </summary>
        public static void SetTimeForZoom(float time) {
            PlayerPrefs.SetFloat(DelayTimeForZoomKey, time);
        }

        /// <summary>
        /// get time for zoom delay
        /// </summary>
        public static float GetTimeForZoom() {
            return PlayerPrefs.GetFloat(DelayTimeForZoomKey);
        }

        /// <summary>
        /// clear zoom camera cash
        /// </summary>
        public static void ClearZoomCameraCash() {
            PlayerPrefs.DeleteKey(ZoomStatusKey);

            PlayerPrefs.DeleteKey(FirstZoomKey);
            PlayerPrefs.DeleteKey(TargetZoomKey);

            PlayerPrefs.DeleteKey(DelayStatusForZoomKey);
            PlayerPrefs.DeleteKey(DelayTimeForZoomKey);
        }

        #endregion


        #region Position

        /// <summary>
        /// set camera position status 
        /// </summary>
        public static void SetCameraPosStatus(bool state) {
            PlayerPrefs.SetInt(CameraPosStatusKey, state ? 1 : 0);
        }

        /// <summary>
        /// get camera position status
        /// </summary>
        public static bool GetCameraPosStatus() {
            return PlayerPrefs.GetInt(CameraPosStatusKey, 0) == 1;
        }

        /// <summary>
        /// Set status for camera change position delay, true or false
        /// </summary>
        /// <param name="state">true for delay, false for not</param>
        public static void SetDelayStatusForChangeCameraPos(bool state) {
            PlayerPrefs.SetInt(DelayStatusForCameraChangeKeyPos, state ? 1 : 0);
        }

        /// <summary>
        /// Get change position delay status for camera
        /// </summary>
        /// <returns>true => delay, false => no delay</returns>
        public static bool GetDelayStatusForChangeCameraPos() {
            return PlayerPrefs.GetInt(DelayStatusForCameraChangeKeyPos) == 1;
        }

        /// <summary>
        /// set time for change position delay
        /// </summary>
        public static void SetTimeForChangeCameraPos(float time) {
            PlayerPrefs.SetFloat(DelayTimeForChangeCameraPos, time);
        }

        /// <summary>
        /// get time for change position delay
        /// </summary>
        public static float GetTimeForChangeCameraPos() {
            return PlayerPrefs.GetFloat(DelayTimeForChangeCameraPos, 0);
        }

        /// <summary>
        /// clear camera position cash
        /// </summary>
        public static void ClearPositionCameraCash() {
            PlayerPrefs.DeleteKey(CameraPosStatusKey);


            PlayerPrefs.DeleteKey(DelayStatusForCameraChangeKeyPos);
            PlayerPrefs.DeleteKey(DelayTimeForChangeCameraPos);
        }

        #endregion

        #endregion

        #region MissionInformation

        /// <summary>
        /// set item into player prefs
        /// </summary>
        public static void SetItem(int itemIndex) {
            PlayerPrefs.SetInt(ItemIndexKey, itemIndex);
        }

        /// <summary>
        /// get item index in player prefs
        /// </summary>
        public static int GetItemIndex() {
            return PlayerPrefs.GetInt(ItemIndexKey);
        }

        /// <summary>
        /// set comic index into
        /// </summary>
        public static void SetNextComic(int comicIndex) {
            PlayerPrefs.SetInt(ComicNameKey, comicIndex);
        }

        /// <summary>
        /// get comic index from player prefs
        /// </summary>
        public static int GetNextComic() {
            return PlayerPrefs.GetInt(ComicNameKey);
        }

        #endregion

        #region Bus

        /// <summary>
        /// set status for show bus stand with disabled minibus, in map
        /// </summary>
        /// <param name="state">true for play moving mini bus toward bus station, false for do not move</param>
        public static void SetBusStatus(bool state) {
            PlayerPrefs.SetInt(BusStatusKey, state ? 1 : 0);
        }

        /// <summary>
        /// get bus station cash for show minibus or not?
        /// </summary>
        /// <returns>true for play moving mini bus toward bus station, false for do not move</returns>
        public static bool GetBusStatus() {
            return PlayerPrefs.GetInt(BusStatusKey) == 1;
        }

        #endregion

        #region Tutorial

        /// <summary>
        /// set tutorial status in player prefs, show = false
        /// </summary>
        public static void SetTutorialDone(MyItem item, bool state) {
            // Keyed by category, not by item, so every item in one category shares one tutorial
            // flag.
            PlayerPrefs.SetInt(TutorialStatusKey + item.name.GetCategory, state ? 1 : 0);
        }


        /// <summary>
        /// Get tutorial status in player prefs
        /// </summary>
        public static bool GetTutorialDone(MyItem item) {
            return PlayerPrefs.GetInt(TutorialStatusKey + item.name.GetCategory) == 1;
        }

        #endregion

        #region Backgrounds

        /// <summary>
        /// set current background index
        /// </summary>
        public static void SetBackgroundImage(int index) {
            PlayerPrefs.SetInt(BackgroundImageKey, index);
        }

        /// <summary>
        /// get background index
        /// </summary>
        public static int GetBackgroundImage() {
            return PlayerPrefs.GetInt(BackgroundImageKey);
        }

        #endregion

        #region Bag

        /// <summary>
        /// set bag activation - true or false
        /// </summary>
        public static void SetBagActivation(bool _state) {
            PlayerPrefs.SetInt(BagInventoryActivateKey, _state ? 1 : 0);
        }

        /// <summary>
        /// get bag activation - true or false
        /// </summary>
        public static bool GetBagActivation() {
            return PlayerPrefs.GetInt(BagInventoryActivateKey) == 1;
        }

        #endregion

        public static void SetAge(int age) {
            PlayerPrefs.SetInt(UserAgeKey, age);
        }

        public static int GetAge() {
            // Defaults to 10 when the player has not set an age.
            return PlayerPrefs.GetInt(UserAgeKey, 10);
        }

        public static void SetName(string nameOfUser) {
            PlayerPrefs.SetString(UserNameKey, nameOfUser);
        }

        public static string GetName() {
            // Returns a fixed placeholder name until SetName is called.
            return PlayerPrefs.GetString(UserNameKey, "نام");
        }

        public static void SetFirstInformationStatus(bool status) {
            PlayerPrefs.SetInt(UserInfoKey, status ? 1 : 0);
        }

        public static bool GetFirstInformationStatus() {
            return PlayerPrefs.GetInt(UserInfoKey) == 1;
        }

        public static void SetCurrentScene(int sceneIndex) {
            PlayerPrefs.SetInt(CurrentSceneKey, sceneIndex);
        }


        public static int GetCurrentScene() {
            return PlayerPrefs.GetInt(CurrentSceneKey);
        }

        public static void SetFirstIntroStatus(bool status) {
            PlayerPrefs.SetInt(FirstIntroKey, status ? 1 : 0);
        }

        public static bool GetFirstIntroStatus() {
            return PlayerPrefs.GetInt(FirstIntroKey) == 1;
        }
        
        public static void SetSeason(int index) {
            PlayerPrefs.SetInt(SeasonKey, index);
        }

        public static int GetSeason() {
            return PlayerPrefs.GetInt(SeasonKey);
        }

        #region VideoData

        /// <summary>
        /// set video cash status for updating 
        /// </summary>
        public static void SetVideoCashStatus(string _dataName, int version) {
            // One key per data name holds an int version; a missing key reads as 0. Each name is
            // listed once under VideoCashNamesKey, so ClearVideoStatusCash can find its key.
            PlayerPrefs.SetInt(VideoCashStatusKey + _dataName, version);
            var names = PlayerPrefs.GetString(VideoCashNamesKey);
            if (System.Array.IndexOf(names.Split('\n'), _dataName) < 0)
                PlayerPrefs.SetString(VideoCashNamesKey, names + _dataName + "\n");
        }

        /// <summary>
        /// get video cash status
        /// </summary>
        public static int GetVideoCashStatus(string _dataName) {
            return PlayerPrefs.GetInt(VideoCashStatusKey + _dataName, 0);
        }

        /// <summary>
        /// clear status of video cash
        /// </summary>
        public static void ClearVideoStatusCash() {
            // Deletes the key of every name SetVideoCashStatus listed, then the list.
            foreach (var name in PlayerPrefs.GetString(VideoCashNamesKey).Split('\n'))
                PlayerPrefs.DeleteKey(VideoCashStatusKey + name);
            PlayerPrefs.DeleteKey(VideoCashNamesKey);
            PlayerPrefs.DeleteKey(VideoCashStatusKey);
        }

        #endregion

        public static void SetDataStatus(string text) {
            PlayerPrefs.SetString(DataReceivedStatusKey, text);
        }

        public static string GetDataStatus() {
            return PlayerPrefs.GetString(DataReceivedStatusKey);
        }

        public static void ClearDataStatus() {
            PlayerPrefs.DeleteKey(DataReceivedStatusKey);
        }

        #region MiniGameandClothes

        public static void SetCloth(CharacterClothes characterClothes) {
            PlayerPrefs.SetInt(CharacterClothesKey, (int) characterClothes);
        }


        public static CharacterClothes GetClothes() {
            // Casts the stored int back to the enum with no check, so a missing key gives the
            // member with value 0.
            return (CharacterClothes) PlayerPrefs.GetInt(CharacterClothesKey);
        }

        public static void SetClothesMaterial(int index) {
            PlayerPrefs.SetInt(ClothesMaterialKey, index);
        }


        public static int GetClothesMaterial() {
            return PlayerPrefs.GetInt(ClothesMaterialKey, 0);
        }

        #endregion

        public static void SetRegisterStatus(bool status) {
            PlayerPrefs.SetInt(RegisterKey, status ? 1 : 0);
        }

        public static bool GetRegisterStatus() {
            return PlayerPrefs.GetInt(RegisterKey) == 1;
        }

        public static void SetInformationOnServerStatus(bool status) {
            PlayerPrefs.SetInt(InformationOnServerKey, status ? 1 : 0);
        }

        public static bool GetInformationOnServer() {
            return PlayerPrefs.GetInt(InformationOnServerKey) == 1;
        }

        public static void SetDonateStatus(int _amount) {
            PlayerPrefs.SetInt(DonateStatusKey, _amount);
        }

        public static int GetDonateStatus() {
            return PlayerPrefs.GetInt(DonateStatusKey);
        }

        /// <summary>
        /// Increments a per-season counter; the first call stores 1.
        /// </summary>
        public static void SetPaymentMessageCont(string _season) {
            var paymentMessageCount = GetPaymentMessageCount(_season);
            PlayerPrefs.SetInt($"{DonateMessageCountKey}{_season}", paymentMessageCount + 1);
        }

        public static int GetPaymentMessageCount(string _season) {
            return PlayerPrefs.GetInt($"{DonateMessageCountKey}{_season}");
        }

        public static void SetFirstBusInsideStatus(bool status) {
            PlayerPrefs.SetInt(FirstBusInside, status ? 1 : 0);
        }

        public static bool GetFirstBusInsideStatus() {
            return PlayerPrefs.GetInt(FirstBusInside) == 1;
        }

        public static void ClearBusInsideCash() {
            PlayerPrefs.DeleteKey(FirstBusInside);
            
        }
    }
}
