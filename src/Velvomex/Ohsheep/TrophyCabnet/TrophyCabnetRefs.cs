/*
 * Holds the scene references for the TrophyCabnet screen; opening forwards a game flag to the
 * isoController's trophyCabnet HUD, and closing removes the view through the shared
 * viewController.
 */
using Velvomex.Ohsheep.Economy;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Utils;
using Velvomex.Ohsheep.Views;
using Tacticsoft;
using UnityEngine;
using UnityEngine.UI;
namespace Velvomex.Ohsheep.TrophyCabnet
{
    public class TrophyCabnetRefs : BaseView
    {
        public GameObject TrophyCabnetTab;

        public GameObject commonItem;

        public GameObject trophyCabnetItemsContainer;
        public ScrollRect ScrollRect;

        public TableView trophyCabnet_tableView;
        public Image[] WoolImages;

        public ScrollRectSnapStaticTrophyCabnet scroll;

        public TableView mainScroll;
        public Text HeadingText;

        public override void OnOpen(object viewObject)
        {
            // A null argument counts as false; any other argument must be a boxed bool, or the
            // cast throws.
            bool isGame = (viewObject == null) ? false : (bool)viewObject;

            GameController.SharedInstance.isoController.trophyCabnet.OpenHudUI(isGame);
        }

        public override void OnClose()
        {
            GameController.SharedInstance.viewController.RemoveView();
        }
    }
}
