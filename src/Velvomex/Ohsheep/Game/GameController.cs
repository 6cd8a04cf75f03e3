/*
 * Sets up the GameEnvironment scene: Awake publishes this component through the static
 * SharedInstance, makes the plain controllers, loads the game data, then configures the orb bank,
 * screenshot and ad controllers in that order. Other scripts reach every controller through
 * SharedInstance, so a controller is only there for them after its step in Awake has run. The
 * view, iso, info and sound fields are left as Awake finds them.
 */
using UnityEngine;
using Velvomex.Ohsheep.Data;
using Velvomex.Ohsheep.Economy;
using Velvomex.Ohsheep.FlowSystem;
using Velvomex.Ohsheep.Interactable;
using Velvomex.Ohsheep.Misc;
using Velvomex.Ohsheep.Notification;
using Velvomex.Ohsheep.Purchasing;
using Velvomex.Ohsheep.Services;
using Velvomex.Ohsheep.Sound;
using Velvomex.Ohsheep.Views;

namespace Velvomex.Ohsheep.Game
{
    /// <summary>
    /// The start of the GameEnvironment scene. The scene's parts are its public fields; Awake makes
    /// the controllers that the other scripts reach through SharedInstance and starts the parts that
    /// nothing else starts.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; Program.Start stops its loading loop once this is no longer null.
        /// </summary>
        public static GameController SharedInstance;

        public ViewController viewController;
        public IsoController isoController;
        public InfoController infoController;
        public SoundController soundController;

        public LevelProgressionController levelProgressionController;
        public GameMetaData gameMetaData;
        public CurrencyController currencyController;
        public PiggyBankController piggyBankController;
        public NotificationController notificationController;
        public ThirdPartyController thirdPartyController;
        public GPSignInController gpSignInController;
        public OrbBankController orbBankController;
        public MapScreenShotController mapScreenShotController;
        public IsoExpansionScreenShotController isoExpansionScreenShotController;
        public cAdsManager adsManager;

        void Awake()
        {
            // Set first, so anything the later constructors and Initialize calls run can already
            // find this instance.
            SharedInstance = this;
            levelProgressionController = new LevelProgressionController();
            // Must come before the orb bank block, whose levels are taken from
            // gameMetaData.bankLevels.
            gameMetaData = GameMetaData.Load();
            currencyController = new CurrencyController();
            piggyBankController = new PiggyBankController();
            notificationController = new NotificationController();
            thirdPartyController = new ThirdPartyController();
            gpSignInController = new GPSignInController();

            // The orb bank reads gameMetaData when it is made.
            orbBankController = new OrbBankController();
            // Every bank level is added, in the order of the JSON array, before Initialize is
            // called.
            foreach (BankLevelData bankLevelData in gameMetaData.bankLevels)
            {
                orbBankController.AddBankLevelData(bankLevelData);
            }
            orbBankController.Initialize();
            // OrbBank and OrbBankLevel are read only after Initialize has run.
            DebugLog("Orb bank loaded: " + orbBankController.OrbBank + " orbs at level " + orbBankController.OrbBankLevel);

            mapScreenShotController = new MapScreenShotController();
            mapScreenShotController.Initialize();
            isoExpansionScreenShotController = new IsoExpansionScreenShotController();
            isoExpansionScreenShotController.Initialize();
            DebugLog("Screenshot controllers configured: prestige reward " + mapScreenShotController.RewardValueOnPrestige + " and " + isoExpansionScreenShotController.RewardValueOnPrestige);

            // Made last; its Initialize adds the two ad networks and initializes each of them.
            adsManager = new cAdsManager();
            adsManager.Initialize();
        }

        /// <summary>
        /// Both log methods write the message unchanged to Unity's console.
        /// </summary>
        public void DebugLog(string message)
        {
            Debug.Log(message);
        }

        public void CustomDebugLog(string message)
        {
            Debug.Log(message);
        }
    }
}
