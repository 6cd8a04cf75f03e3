/*
 * Button handler whose cross-button method asks the shared game controller's view controller to
 * remove a view.
 */
using Velvomex.Ohsheep.Game;
using UnityEngine;

public class StarterPackEventManager : MonoBehaviour
{
    public void OnPressCrossBtn()
    {
        GameController.SharedInstance.viewController.RemoveView();
    }

    public void OnOfferClaimed()
    {
    }
}
