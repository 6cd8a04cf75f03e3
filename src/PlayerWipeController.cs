/*
 * Takes a snapshot of a fixed set of saved game values read through DatabaseManager, writes it to
 * a text file under the persistent data path, clears all PlayerPrefs, and writes the snapshot
 * back. It then sets the PlayerStateWipedOut flag, so later calls to PlayerBackUpAndRestore do
 * nothing. PlayerBackUpAndRestore drives the process. TakePlayerBackUp fills the shared static
 * playerState dictionary, SaveBackUpToPersistantPath turns it into text, and RestorePlayersState
 * writes it back through typed setters before deleting the file. If the PMSperformanceUrl key is
 * absent but the file remains, RestoreFromPersistantPath rebuilds playerState from that file
 * instead. The flag is read first and set last, and the file is deleted only after the flag is
 * set.
 */
using Velvomex.Ohsheep.Database;
using Velvomex.Ohsheep.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class PlayerWipeController
{
    /// <summary>
    /// Shared by every method: TakePlayerBackUp and ReadBackUpFromPersistantPath replace it, while
    /// SaveBackUpToPersistantPath and RestorePlayersState read it. It stays null until one of the
    /// first two has run, and RestorePlayersState iterates it without a null check, so one of them
    /// must be called first.
    /// </summary>
    private static Dictionary<string, System.Object> playerState;
    /// <summary>
    /// Static initialisers run in declaration order, so this path is set before dictionaryFullName
    /// is built from it.
    /// </summary>
    private static string savedDataPath = Application.persistentDataPath + "/playerStateData";
    private static string dictionaryName = "PersistentPlayerState.txt";
    /// <summary>
    /// The single file path used for every existence check, write, read and delete in this class.
    /// </summary>
    private static string dictionaryFullName = savedDataPath + "/" + dictionaryName;

    /// <summary>
    /// Chooses among four outcomes using the flag, the PMSperformanceUrl key and the file. If the
    /// flag is already set, nothing happens. If the flag is unset and the key is present, it takes
    /// a fresh snapshot, saves it, wipes and restores. If the key is absent but the file exists, it
    /// restores from the file. If neither exists, it only sets the flag and leaves current values
    /// untouched.
    /// </summary>
    public static void PlayerBackUpAndRestore()
    {
        bool playerWipedOut=IsPlayerAlreadyWipedOut();
        Debug.Log("Player Wipe :: Player Is Ready To Wiped Out :: " + DatabaseManager.HasPMSKey("PMSperformanceUrl")+" :: playerWipedOut :: "+ playerWipedOut);
        if (!playerWipedOut)
        {
            if (DatabaseManager.HasPMSKey("PMSperformanceUrl"))
            {
                Debug.Log("Player Wipe Backup:: PMSperformanceUrl exists in the Code");
                //we need to intiate wipe
                playerState = new Dictionary<string, System.Object>();
                // The snapshot is taken from live values before anything is deleted. An exception
                // from a duplicate key or a failing getter propagates out of this method before
                // the file is written or the wipe runs.
                TakePlayerBackUp();
                //write down the dictionary in the file
                bool fileWriteCompleted = false;
                // The file is written before PlayerPrefs.DeleteAll. If the process stops between
                // the wipe and the restore, a later call can still rebuild state from the file
                // through the branch below, provided the PMS key is then absent.
                try
                {
                    SaveBackUpToPersistantPath();
                    fileWriteCompleted = true;
                }
                catch (Exception )
                {
                    // A partial file from a failed write is removed, so the file-restore branch
                    // never reads a truncated backup. The wipe is then skipped and the player
                    // keeps the current values.
                    if (File.Exists(dictionaryFullName))
                    {
                        File.Delete(dictionaryFullName);
                    }
                    fileWriteCompleted = false;
                }
                // The wipe and restore run only after a complete write. When the write fails, the
                // flag stays unset and the whole sequence is attempted again on the next call.
                if (fileWriteCompleted)
                {
                    // The store is emptied first so that the restore writes into a clean set of
                    // keys. Any key that TakePlayerBackUp does not list is lost at this point.
                    DeleteAllPlayersPref();
                    RestorePlayersState();
                }
            }
            else
            {
                // Reached when the flag is unset, the PMS key is missing and a backup file still
                // exists, as after a run that wrote the file but did not reach the flag.
                if (File.Exists(dictionaryFullName))
                {
                    /* we need to fix this only if player wipe has not already happened
                     * here we need to to two things one is to restore the state and second to set that the player has been already wiped out
                    */
                    Debug.Log("Player Wipe Backup :: Restoring from File");
                    // Values restored this way are the strings read from the file, not the
                    // original typed values.
                    RestoreFromPersistantPath();
                }
                else
                {

                    //neither files nor in the db
                    DatabaseManager.SetBool("PlayerStateWipedOut", true);
                }
            }
        }
    }
    /// <summary>
    /// Unlike the main path, this rebuilds state from the file rather than from live values.
    /// File.ReadAllLines throws when the file is missing, so callers check that it exists first, as
    /// PlayerBackUpAndRestore does.
    /// </summary>
    public static void RestoreFromPersistantPath()
    {
        //players state was backup earlier
        DeleteAllPlayersPref();
        // Refills playerState with string values only, so RestorePlayersState stores each one
        // through SetString. A bool comes back as "1" or "0", and a DateTime as the decimal
        // ToBinary number.
        ReadBackUpFromPersistantPath();
        RestorePlayersState();
    }
    /// <summary>
    /// The default of false treats a store that has no flag yet, such as on a first launch, as not
    /// yet wiped.
    /// </summary>
    public static bool IsPlayerAlreadyWipedOut()
    {
        /* this function will track weathere the player has already wipedout or not.if this is true
         * then the client will never try to wipeout player or use the saved version of player state
         * */
        return DatabaseManager.GetBool("PlayerStateWipedOut", false);
    }
    private static void DeleteAllPlayersPref()
    {
        // Removes every PlayerPrefs key, not only the ones captured in playerState.
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Writes one "key,value" line per entry in playerState, each ending in "\n". If playerState is
    /// null it writes nothing and returns normally, so the caller still records the write as
    /// completed.
    /// </summary>
    public static void SaveBackUpToPersistantPath()
    {
        if (playerState != null)
        {
            string fileData = string.Empty;
            if (!Directory.Exists(savedDataPath))
            {

                Directory.CreateDirectory(savedDataPath);
            }
            if (File.Exists(dictionaryFullName))
            {
                //Assuming you want to overwrite the current value.
                File.Delete(dictionaryFullName);
            }
            foreach (KeyValuePair<string, System.Object> kvp in playerState)
            {
                // The type checks are exact matches. A bool becomes "1" or "0": for example,
                // isAppRated set to true gives the line "isAppRated,1".
                if (kvp.Value.GetType() == typeof(bool))
                {
                    fileData += kvp.Key + "," + (((bool)kvp.Value == true) ? "1" : "0") + "\n";
                }
                else if (kvp.Value.GetType() == typeof(DateTime))
                {
                    // ToBinary packs the ticks and the Kind into one long, which
                    // DateTime.FromBinary can turn back into the same value. Invariant culture
                    // keeps the digits free of local formatting.
                    fileData += kvp.Key + "," + ((DateTime)kvp.Value).ToBinary().ToString(CultureInfo.InvariantCulture) + "\n";
                }
                else
                {
                    // Ints, doubles, floats and strings are formatted with the invariant culture,
                    // so decimals always use a dot. For example, TotalCash 1234.5 gives
                    // "TotalCash,1234.5" even on a device set to a comma-decimal locale.
                    fileData += kvp.Key + "," + Convert.ToString(kvp.Value, CultureInfo.InvariantCulture) + "\n";
                }
            }
            // WriteAllText creates or overwrites the file in a single call.
            File.WriteAllText(dictionaryFullName, fileData);
        }
    }
 
    /// <summary>
    /// Replaces playerState with the file's contents, splitting each line at its first comma. A
    /// line with no comma is skipped. Add throws on a repeated key, which the writer does not
    /// produce because it writes the keys of a dictionary.
    /// </summary>
    public static void ReadBackUpFromPersistantPath()
    {
        playerState = new Dictionary<string, object>();
        string[] lines = File.ReadAllLines(dictionaryFullName);
        foreach (string line in lines)
        {
            string[] keyAndValue = line.Split(new char[] { ',' }, 2);
            // Only the first comma ends the key, so a value that contains commas is kept whole.
            if (keyAndValue.Length == 2)
            {
                playerState.Add(keyAndValue[0], keyAndValue[1]);
            }
        }
    }
    /// <summary>
    /// Reads a fixed list of keys into a new dictionary; the boxed type each getter returns decides
    /// which setter RestorePlayersState uses later. Keys read without a HasKey check are always
    /// included and take the given default when unset, so they exist after the restore; keys behind
    /// HasKey are included only when present. Every added key must be unique, because
    /// Dictionary.Add throws on a duplicate.
    /// </summary>
    static void TakePlayerBackUp()
    {
        playerState = new Dictionary<string, object>();
        // Always saved, so after the restore WoolLevel holds at least its default of 1 even if it
        // was never set.
        playerState.Add("WoolLevel", DatabaseManager.GetInt("WoolLevel", 1));

        // When the key is unset, the default string seeds all fifteen levels with zero.
        playerState.Add("TrophyCabnetServerKey", DatabaseManager.GetString("TrophyCabnetServerKey", "Level1=0;Level2=0;Level3=0;Level4=0;Level5=0;Level6=0;Level7=0;Level8=0;Level9=0;Level10=0;Level11=0;Level12=0;Level13=0;Level14=0;Level15=0"));

        playerState.Add("IsTrophyCabnetInitialized", DatabaseManager.GetBool("IsTrophyCabnetInitialized", false));
        playerState.Add("PiggyBank", DatabaseManager.GetInt("PiggyBank", 0));
        playerState.Add("PiggyBankLevel", DatabaseManager.GetInt("PiggyBankLevel", 1));
        playerState.Add("TotalCash", DatabaseManager.GetDouble("TotalCash", 0.0));
        playerState.Add("GoldenWoolNew", DatabaseManager.GetDouble("GoldenWoolNew", 10.0));
        playerState.Add("GoldenBiscuitNew", DatabaseManager.GetDouble("GoldenBiscuitNew", 0.0));
        playerState.Add("TotalSpiritWoolsNew", DatabaseManager.GetDouble("TotalSpiritWoolsNew", 0.0));
        playerState.Add("TotalCashOverLifeTime", DatabaseManager.GetDouble("TotalCashOverLifeTime", 0.0));
        playerState.Add("TotalPrestigeEarning", DatabaseManager.GetDouble("TotalPrestigeEarning", 0.0));
        playerState.Add("PrestigeDone", DatabaseManager.GetInt("PrestigeDone", 0));
        playerState.Add("prestigeNotificationShown", DatabaseManager.GetBool("prestigeNotificationShown", false));
        playerState.Add("PrestigeCountKey", DatabaseManager.GetInt("PrestigeCountKey", 0));
        playerState.Add("CurrentMissionIdKey", DatabaseManager.GetInt("CurrentMissionIdKey", 1));
        playerState.Add("SiloCountKey", DatabaseManager.GetInt("SiloCountKey", 1));
        playerState.Add("SiloPermitPurchased", DatabaseManager.GetInt("SiloPermitPurchased", 0));
        playerState.Add("ResearchCenterLevelKey", DatabaseManager.GetInt("ResearchCenterLevelKey", 1));
        playerState.Add("DogUseKey", DatabaseManager.GetInt("DogUseKey", 1));
        playerState.Add("ViralitySeenTheStory", DatabaseManager.GetBool("ViralitySeenTheStory", false));
        playerState.Add("isAppRated", DatabaseManager.GetBool("isAppRated", false));
        playerState.Add("IsUserTakenToKennel", DatabaseManager.GetBool("IsUserTakenToKennel", false));
        playerState.Add("ViralityPuzzlePiecesClaimed", DatabaseManager.GetInt("ViralityPuzzlePiecesClaimed", 0));
        playerState.Add("DebugEnable", DatabaseManager.GetBool("DebugEnable", false));
        playerState.Add("MusicKey", DatabaseManager.GetInt("MusicKey", 1));
        playerState.Add("SFXKey", DatabaseManager.GetInt("SFXKey", 1));
        playerState.Add("AmountPaidKey", DatabaseManager.GetInt("AmountPaidKey", 0));
        playerState.Add("EasterDogNotificationCountKeyNew", DatabaseManager.GetInt("EasterDogNotificationCountKeyNew", 1));
        playerState.Add("EasterStorkNotificationCountKeyNew", DatabaseManager.GetInt("EasterStorkNotificationCountKeyNew", 1));
        // Boost keys are built from the enum member name plus a suffix, so renaming a BoostType
        // member changes the stored key.
        playerState.Add(BoostType.DoubleCashForAds.ToString() + "BoostActiveKey", DatabaseManager.GetInt(BoostType.DoubleCashForAds.ToString() + "BoostActiveKey", 0));
        playerState.Add(BoostType.RunningBonus.ToString() + "BoostActiveKey", DatabaseManager.GetInt(BoostType.RunningBonus.ToString() + "BoostActiveKey", 0));
        playerState.Add(BoostType.UnlimitedBirds.ToString() + "BoostActiveKey", DatabaseManager.GetInt(BoostType.UnlimitedBirds.ToString() + "BoostActiveKey", 0));
        playerState.Add(BoostType.UnlimitedSheepForWool.ToString() + "BoostActiveKey", DatabaseManager.GetInt(BoostType.UnlimitedSheepForWool.ToString() + "BoostActiveKey", 0));
        playerState.Add("ShippingTutorialCountKey", DatabaseManager.GetInt("ShippingTutorialCountKey", 0));
        playerState.Add("SessionNumber", DatabaseManager.GetInt("SessionNumber", 0));
        playerState.Add("TapjoyCurrencyBalanceKey", DatabaseManager.GetInt("TapjoyCurrencyBalanceKey", 0));
        playerState.Add("SpinWheelCountKey", DatabaseManager.GetInt("SpinWheelCountKey", 0));
        playerState.Add("SPInitialTime", DatabaseManager.GetInt("SPInitialTime", 0));
        playerState.Add("GpSignInNotificationShownLevelKey", DatabaseManager.GetInt("GpSignInNotificationShownLevelKey", -1));
        playerState.Add("LifeTimeiAPCount", DatabaseManager.GetInt("LifeTimeiAPCount", 0));
        playerState.Add("NewsNotificationHeader", DatabaseManager.GetInt("NewsNotificationHeader", -1));
        playerState.Add("DroneHitKey", DatabaseManager.GetInt("DroneHitKey", 0));
        playerState.Add("AdsWatchedLifeTime", DatabaseManager.GetInt("AdsWatchedLifeTime", 0));
        playerState.Add("ClickerTutorialCompletedKey", DatabaseManager.GetBool("ClickerTutorialCompletedKey", false));
        playerState.Add("ActivatedUser", DatabaseManager.GetBool("ActivatedUser", false));
        playerState.Add("IsStarterPackRunning", DatabaseManager.GetBool("IsStarterPackRunning", false));
        playerState.Add("isRewardedAdsActivated", DatabaseManager.GetBool("isRewardedAdsActivated", false));
        playerState.Add("isRewardedFirstTime", DatabaseManager.GetBool("isRewardedFirstTime", false));
        playerState.Add("HaveClaimedF2PBefore", DatabaseManager.GetBool("HaveClaimedF2PBefore", false));
        playerState.Add("BoostNotificationShown", DatabaseManager.GetBool("BoostNotificationShown", false));
        playerState.Add("EpicNotificationShown", DatabaseManager.GetBool("EpicNotificationShown", false));
        playerState.Add("PiggyBankLevelNotificationKey", DatabaseManager.GetBool("PiggyBankLevelNotificationKey", false));
        playerState.Add("HouseTutorialCompletedKey", DatabaseManager.GetBool("HouseTutorialCompletedKey", false));
        playerState.Add("CloningPodEmptyTutorialCompletedKey", DatabaseManager.GetBool("CloningPodEmptyTutorialCompletedKey", false));
        playerState.Add("ResearchTutorialCompletedKey", DatabaseManager.GetBool("ResearchTutorialCompletedKey", false));
        playerState.Add("CloningPodFilledTutorialCompletedKey", DatabaseManager.GetBool("CloningPodFilledTutorialCompletedKey", false));
        playerState.Add("isAppRatedDeclined", DatabaseManager.GetBool("isAppRatedDeclined", false));
        playerState.Add("RestorePurchasesKey", DatabaseManager.GetBool("RestorePurchasesKey", false));
        playerState.Add("OfferClaimed", DatabaseManager.GetBool("OfferClaimed", false));
        playerState.Add("OfferAvailable", DatabaseManager.GetBool("OfferAvailable", false));
        playerState.Add("RestoreUserState", DatabaseManager.GetBool("RestoreUserState", false));
        playerState.Add("SPFirstOpened", DatabaseManager.GetBool("SPFirstOpened", false));
        playerState.Add("BackupUserState", DatabaseManager.GetBool("BackupUserState", false));
        playerState.Add("viralityNotificationFired", DatabaseManager.GetBool("viralityNotificationFired", false));
        playerState.Add("IsAlreadyNotifyForCurrentLevel", DatabaseManager.GetBool("IsAlreadyNotifyForCurrentLevel", false));
        playerState.Add("IsDogKennelAlreadyOpened", DatabaseManager.GetBool("IsDogKennelAlreadyOpened", false));
        playerState.Add("IsPermitShopAlreadyOpened", DatabaseManager.GetBool("IsPermitShopAlreadyOpened", false));
        playerState.Add("DailyBonusNotificationType", DatabaseManager.GetDouble("DailyBonusNotificationType", 0.0));
        playerState.Add("PackageNotificationRewardQuantity", DatabaseManager.GetDouble("PackageNotificationRewardQuantity", 0.0));
        playerState.Add("SavedGameLanguageKeyNew", DatabaseManager.GetString("SavedGameLanguageKeyNew", string.Empty));
        playerState.Add("Install Date", DatabaseManager.GetString("Install Date", string.Empty));
        playerState.Add("Spending Date", DatabaseManager.GetString("Spending Date", string.Empty));
        playerState.Add("ApplicationPauseTime", DatabaseManager.GetString("ApplicationPauseTime", string.Empty));
        playerState.Add("totalOrbs", DatabaseManager.GetDouble("totalOrbs", 0.0));
        playerState.Add("orbBankLevel", DatabaseManager.GetInt("orbBankLevel", 0));
        playerState.Add("BuilderOrbsKeyNew", DatabaseManager.GetDouble("BuilderOrbsKeyNew", 0.0));
        playerState.Add("CastleLevel", DatabaseManager.GetInt("CastleLevel", 0));
        playerState.Add("BaloonLevel", DatabaseManager.GetInt("BaloonLevel", 0));
        playerState.Add("TempleLevel", DatabaseManager.GetInt("TempleLevel", 0));
        playerState.Add("StatueLevel", DatabaseManager.GetInt("StatueLevel", 0));
        playerState.Add("DragonNestLevel", DatabaseManager.GetInt("DragonNestLevel", 0));
        playerState.Add("IsTutorialCompleted", DatabaseManager.GetBool("IsTutorialCompleted", false));
        playerState.Add("IsNotificationClicked", DatabaseManager.GetBool("IsNotificationClicked", false));
        playerState.Add("IsLevelUpgraded", DatabaseManager.GetBool("IsLevelUpgraded", false));
        playerState.Add("LifeTimeSpinsCountKey", DatabaseManager.GetInt("LifeTimeSpinsCountKey", 0));
        if (DatabaseManager.HasKey("HolidayBundleID"))
        {
            playerState.Add("HolidayBundleID", DatabaseManager.GetInt("HolidayBundleID", 0));
        }
        if (DatabaseManager.HasKey("EventStartTime"))
        {
            playerState.Add("EventStartTime", DatabaseManager.GetTime("EventStartTime", DateTime.Now));
        }
        if (DatabaseManager.HasKey("LiveOpsEventJsonData"))
        {
            playerState.Add("LiveOpsEventJsonData", DatabaseManager.GetString("LiveOpsEventJsonData", string.Empty));
        }
        if (DatabaseManager.HasKey("HelpshiftButton"))
        {
            playerState.Add("HelpshiftButton", DatabaseManager.GetString("HelpshiftButton", string.Empty));
        }
        // The count drives the loop below. With NotificationCount 2, NotificationType0 and
        // NotificationType1 are always saved, while MissionIDNotification0 and
        // MissionIDNotification1 are saved only if present. A count of zero or below saves only
        // the count itself.
        int notificationCount = DatabaseManager.GetInt("NotificationCount", 0);
        playerState.Add("NotificationCount", notificationCount);
        for (int notificationLoopCount = 0; notificationLoopCount < notificationCount; notificationLoopCount++)
        {
            string notificationTypeString = "NotificationType" + notificationLoopCount;
            playerState.Add(notificationTypeString, DatabaseManager.GetInt(notificationTypeString, 0));
            string key = "MissionIDNotification" + notificationLoopCount.ToString();
            
            if (DatabaseManager.HasKey(key))
            {
                playerState.Add(key, DatabaseManager.GetInt(key, 0));
            }
        }
        if (DatabaseManager.HasKey("TrophyCabnetSheepCountLevel" + DatabaseManager.GetInt("WoolLevel", 1).ToString()))
        {
            DatabaseManager.GetDouble("TrophyCabnetSheepCountLevel" + DatabaseManager.GetInt("WoolLevel", 1).ToString(), 0.0);
        }
        // Each boost timer is saved only when its key exists, so the restore does not create
        // timers that were never started.
        if (DatabaseManager.HasKey(BoostType.DoubleCashForAds.ToString() + "BoostTimePassedKey"))
        {
            playerState.Add(BoostType.DoubleCashForAds.ToString() + "BoostTimePassedKey", DatabaseManager.GetTime(BoostType.DoubleCashForAds.ToString() + "BoostTimePassedKey", DateTime.Now));
        }
        if (DatabaseManager.HasKey(BoostType.RunningBonus.ToString() + "BoostTimePassedKey"))
        {
            playerState.Add(BoostType.RunningBonus.ToString() + "BoostTimePassedKey", DatabaseManager.GetTime(BoostType.RunningBonus.ToString() + "BoostTimePassedKey", DateTime.Now));
        }
        if (DatabaseManager.HasKey(BoostType.UnlimitedBirds.ToString() + "BoostTimePassedKey"))
        {
            playerState.Add(BoostType.UnlimitedBirds.ToString() + "BoostTimePassedKey", DatabaseManager.GetTime(BoostType.UnlimitedBirds.ToString() + "BoostTimePassedKey", DateTime.Now));
        }
        if (DatabaseManager.HasKey(BoostType.UnlimitedSheepForWool.ToString() + "BoostTimePassedKey"))
        {
            playerState.Add(BoostType.UnlimitedSheepForWool.ToString() + "BoostTimePassedKey", DatabaseManager.GetTime(BoostType.UnlimitedSheepForWool.ToString() + "BoostTimePassedKey", DateTime.Now));
        }
        if (DatabaseManager.HasKey("SPStartTime"))
        {
            playerState.Add("SPStartTime", DatabaseManager.GetTime("SPStartTime", DateTime.Now));
        }
        if (DatabaseManager.HasKey("SPNotification"))
        {
            playerState.Add("SPNotification", DatabaseManager.GetTime("SPNotification", DateTime.Now));
        }
        if (DatabaseManager.HasKey("SPNotification1"))
        {
            playerState.Add("SPNotification1", DatabaseManager.GetTime("SPNotification1", DateTime.Now));
        }
        if (DatabaseManager.HasKey("EventMultiplier"))
        {
            playerState.Add("EventMultiplier", DatabaseManager.GetFloat("EventMultiplier", 0f));
        }
        if (DatabaseManager.HasKey("xCashMultKey"))
        {
            playerState.Add("xCashMultKey", DatabaseManager.GetFloat("xCashMultKey", 0f));
        }
        if (DatabaseManager.HasKey("DailyBonusClaimTimeKey"))
        {
            playerState.Add("DailyBonusClaimTimeKey", DatabaseManager.GetString("DailyBonusClaimTimeKey", string.Empty));
        }
        if (DatabaseManager.HasKey("EasterSaleStartTimeKeyNew"))
        {
            playerState.Add("EasterSaleStartTimeKeyNew", DatabaseManager.GetTime("EasterSaleStartTimeKeyNew", DateTime.Now));
        }
        if (DatabaseManager.HasKey("AppRatingURLKey"))
        {
            playerState.Add("AppRatingURLKey", DatabaseManager.GetString("AppRatingURLKey", string.Empty));
        }
        if (DatabaseManager.HasKey("Probability"))
        {
            playerState.Add("Probability", DatabaseManager.GetString("Probability", string.Empty));
        }
        if (DatabaseManager.HasKey("ElastecURLKey"))
        {
            playerState.Add("ElastecURLKey", DatabaseManager.GetString("ElastecURLKey", string.Empty));
        }
        if (DatabaseManager.HasKey("HolidayBundle"))
        {
            playerState.Add("HolidayBundle", DatabaseManager.GetString("HolidayBundle", string.Empty));
        }
        if (DatabaseManager.HasKey("LiveOpsJsonData"))
        {
            playerState.Add("LiveOpsJsonData", DatabaseManager.GetString("LiveOpsJsonData", string.Empty));
        }
        if (DatabaseManager.HasKey("EventType"))
        {
            playerState.Add("EventType", DatabaseManager.GetString("EventType", "none"));
        }
        if (DatabaseManager.HasKey("HousePanningCountKey"))
        {
            playerState.Add("HousePanningCountKey", DatabaseManager.GetInt("HousePanningCountKey", 0));
        }
        if (DatabaseManager.HasKey("ResearchPanningCountKey"))
        {
            playerState.Add("ResearchPanningCountKey", DatabaseManager.GetInt("ResearchPanningCountKey", 0));
        }
        if (DatabaseManager.HasKey("ViralityPuzzlePiecesFound"))
        {
            playerState.Add("ViralityPuzzlePiecesFound", DatabaseManager.GetInt("ViralityPuzzlePiecesFound", 1));
        }
        if (DatabaseManager.HasKey("GPSignInNotification"))
        {
            playerState.Add("GPSignInNotification", DatabaseManager.GetInt("GPSignInNotification", 0));
        }
        if (DatabaseManager.HasKey("GpSignInPermissionStatus"))
        {
            playerState.Add("GpSignInPermissionStatus", DatabaseManager.GetInt("GpSignInPermissionStatus", 0));
        }
        if (DatabaseManager.HasKey("ExpiryTime"))
        {
            playerState.Add("ExpiryTime", DatabaseManager.GetInt("ExpiryTime", 0));
        }
        if (DatabaseManager.HasKey("SimpleReward"))
        {
            playerState.Add("SimpleReward", DatabaseManager.GetFloat("SimpleReward", 0f));
        }
        if (DatabaseManager.HasKey("siloDiscountLevel"))
        {
            playerState.Add("siloDiscountLevel", DatabaseManager.GetInt("siloDiscountLevel", 0));
        }
        if (DatabaseManager.HasKey("inAppsDiscountLevel"))
        {
            playerState.Add("inAppsDiscountLevel", DatabaseManager.GetInt("inAppsDiscountLevel", 0));
        }
        if (DatabaseManager.HasKey("piggyBankDiscountLevel"))
        {
            playerState.Add("piggyBankDiscountLevel", DatabaseManager.GetInt("piggyBankDiscountLevel", 0));
        }
        if (DatabaseManager.HasKey("rewardClaimType"))
        {
            playerState.Add("rewardClaimType", DatabaseManager.GetInt("rewardClaimType", 0));
        }
        // Always saves all fifteen levels, TotalWoolByLevel1 through TotalWoolByLevel15,
        // defaulting to 0.0.
        for (int tierCount = 1; tierCount <= 15; tierCount++)
        {
            playerState.Add("TotalWoolByLevel" + tierCount, DatabaseManager.GetDouble("TotalWoolByLevel" + tierCount, 0.0));
        }
        // Missions 1 through 61 are checked key by key, so each mission contributes zero, one or
        // two entries.
        for (int mission = 1; mission <= 61; mission++)
        {

            string missionIsAccomplished = "MissionAccomplishedIdKey" + mission.ToString();
            if (DatabaseManager.HasKey(missionIsAccomplished))
            {
                playerState.Add(missionIsAccomplished, DatabaseManager.GetBool(missionIsAccomplished, false));
            }
            string missionQuantityCollected = "MissionQuantityCollectedKey" + mission.ToString();
            if (DatabaseManager.HasKey(missionQuantityCollected))
            {
                playerState.Add(missionQuantityCollected, DatabaseManager.GetDouble(missionQuantityCollected, 0.0));
            }
        }
        for (int houseNumber = 1; houseNumber <= 4; houseNumber++)
        {
            // House 1 defaults to level 1 and houses 2 to 4 default to 0; every house's
            // utilisation defaults to 0.0.
            playerState.Add("HouseLevelKey" + houseNumber.ToString(), DatabaseManager.GetInt("HouseLevelKey" + houseNumber.ToString(), (houseNumber == 1) ? 1 : 0));
            playerState.Add("HouseUtilizationKey" + houseNumber.ToString(), DatabaseManager.GetDouble("HouseUtilizationKey" + houseNumber.ToString(), 0.0));
        }
        // Vehicle levels 1 through 17 are saved only when their keys exist.
        for (int vehicleLevelCounter = 1; vehicleLevelCounter <= 17; vehicleLevelCounter++)
        {
            if (DatabaseManager.HasKey("VehicleLevelKey" + vehicleLevelCounter.ToString()))
            {
                playerState.Add("VehicleLevelKey" + vehicleLevelCounter.ToString(), DatabaseManager.GetInt("VehicleLevelKey" + vehicleLevelCounter.ToString(), (vehicleLevelCounter == 1) ? 1 : 0));
            }
        }
        // Indices run from 0 through 4 inclusive, giving at most five probabilityFactor keys.
        for (int j = 0; j <= 4; j++)
        {
            if (DatabaseManager.HasKey("probabilityFactor" + j))
            {
                playerState.Add("probabilityFactor" + j, DatabaseManager.GetInt("probabilityFactor" + j, 0));
            }
        }
        // Indices run from 0 through 18, giving 19 levels. Sheep counts are read as floats and
        // notification flags as bools, each only when present.
        for (int wool = 0; wool <= 18; wool++)
        {
            if (DatabaseManager.HasKey("TrophyCabnetSheepCountLevel" + wool))
            {
                playerState.Add("TrophyCabnetSheepCountLevel" + wool, DatabaseManager.GetFloat("TrophyCabnetSheepCountLevel" + wool, 0f));
            }
            if (DatabaseManager.HasKey("trophyCabnetNotification" + wool))
            {
                playerState.Add("trophyCabnetNotification" + wool, DatabaseManager.GetBool("trophyCabnetNotification" + wool, false));
            }
        }
        // Common research slots 1–39, epic slots 1–20 and tier slots 1–11 are always saved with a
        // default of 0.
        for (int commonLevel = 1; commonLevel <= 39; commonLevel++)
        {
            playerState.Add("CommonResearchLevelKey" + commonLevel.ToString(), DatabaseManager.GetInt("CommonResearchLevelKey" + commonLevel.ToString(), 0));
        }
        for (int epicLevel = 1; epicLevel <= 20; epicLevel++)
        {
            playerState.Add("EpicResearchLevelKey" + epicLevel.ToString(), DatabaseManager.GetInt("EpicResearchLevelKey" + epicLevel.ToString(), 0));
        }
        for (int researches = 1; researches <= 11; researches++)
        {
            playerState.Add("ResearchesDonePerTierKey" + researches.ToString(), DatabaseManager.GetInt("ResearchesDonePerTierKey" + researches.ToString(), 0));
        }
        // Dog indices start at 0, covering 21 slots, while the permit loop below starts at 1 and
        // covers 10 slots.
        for (int dogCounter = 0; dogCounter <= 20; dogCounter++)
        {
            if (DatabaseManager.HasKey("DogPurchasedKey" + dogCounter.ToString()))
            {
                playerState.Add("DogPurchasedKey" + dogCounter.ToString(), DatabaseManager.GetBool("DogPurchasedKey" + dogCounter.ToString(), false));
            }
        }
        for (int k = 1; k <= 10; k++)
        {
            if (DatabaseManager.HasKey("PermitPurchasedKey" + k.ToString()))
            {
                playerState.Add("PermitPurchasedKey" + k.ToString(), DatabaseManager.GetBool("PermitPurchasedKey" + k.ToString(), false));
            }
        }
    }
    /// <summary>
    /// Writes each entry back through the setter that matches its exact runtime type. Any other
    /// type, including every value read from the file, falls through to SetString using ToString.
    /// Afterwards it sets the flag and removes the file.
    /// </summary>
    private static void RestorePlayersState()
    {
        foreach (KeyValuePair<string, System.Object> kvp in playerState)
        {
            if (kvp.Value.GetType() == typeof(bool))
            {
                DatabaseManager.SetBool(kvp.Key, (bool)kvp.Value);
            }
            else if (kvp.Value.GetType() == typeof(double))
            {
                DatabaseManager.SetDouble(kvp.Key, (double)kvp.Value);
            }
            else if (kvp.Value.GetType() == typeof(int))
            {
                DatabaseManager.SetInt(kvp.Key, (int)kvp.Value);
            }
            else if (kvp.Value.GetType() == typeof(DateTime))
            {
                DatabaseManager.SetTime(kvp.Key, (DateTime)kvp.Value);
            }
            else if (kvp.Value.GetType() == typeof(float))
            {
                DatabaseManager.SetFloat(kvp.Key, (float)kvp.Value);
            }
            else
            {
                DatabaseManager.SetString(kvp.Key, kvp.Value.ToString());
            }
        }
        // The first Save comes after all restored values are written and before the flag is set;
        // the second comes after the flag.
        PlayerPrefs.Save();
        DatabaseManager.SetBool("PlayerStateWipedOut", true);
        PlayerPrefs.Save();
        // The file is removed only after the flag is set, so an interruption before this point
        // leaves the backup on disk.
        if (File.Exists(dictionaryFullName))
        {
            File.Delete(dictionaryFullName);
        }
    }
}
