using UnityEngine;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.TrophyCabnet;

namespace Velvomex.Ohsheep.Interactable
{
    public class TrophyCabnet : MonoBehaviour
    {
        /// <summary>
        /// Shows the cabinet's tab on the TrophyCabnetRefs view that is being opened.
        /// </summary>
        public void OpenHudUI(bool isGame)
        {
            TrophyCabnetRefs trophyCabnetRefs = (TrophyCabnetRefs)GameController.SharedInstance.viewController.CurrentView;
            trophyCabnetRefs.TrophyCabnetTab.SetActive(true);
        }
    }
}
