/*
 * Shows a localized sign-in prompt whose text is chosen by the notification model passed on open.
 * Accepting and cancelling both remove that notification and the current view. Accepting then
 * starts sign-in. Cancelling shows a follow-up dialog and records that permission was denied.
 * Closing the view any other way takes the cancel path.
 */
using UnityEngine;
using UnityEngine.UI;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Notification;
using Velvomex.Ohsheep.Utils;

namespace Velvomex.Ohsheep.Views
{
    public class GPSignInNotificationView : BaseView
    {
        
        private GPSignInNotificationModel nModel;
        public Text warningText;
        public Text okBtnText;
        public Text cancelBtnText;
        public Text titleText;

        public override void OnOpen(object viewObject)
        {
            // Throws InvalidCastException if viewObject is another type; both button handlers rely
            // on nModel being set here.
            nModel = (GPSignInNotificationModel)viewObject;

            // Any placement other than Start gets the purchase-related wording.
            if (nModel.placement == Placement.Start)
            {
                warningText.text = Language.Instance.GetText(LanguageConstants.GPSignInActiveUserText);
            }
            else
            {
                warningText.text = Language.Instance.GetText(LanguageConstants.GPSignInIAPText);
            }

            okBtnText.text = Language.Instance.GetText(LanguageConstants.GPSignInText);
            cancelBtnText.text = Language.Instance.GetText(LanguageConstants.NoThanks);
            titleText.text = Language.Instance.GetText(LanguageConstants.GPSignInTitleText);
        }


        public override void OnClose()
        {
            // Closing counts as declining, so the dialog appears and the denial is recorded.
            OnPressCancelBtn();
        }

        public void OnPressOkBtn()
        {
            // The notification and view are cleared before sign-in is requested.
            GameController.SharedInstance.notificationController.RemoveNotification(nModel);                       
            GameController.SharedInstance.viewController.RemoveView();

            GameController.SharedInstance.thirdPartyController.SignInUser();
        }

        public void OnPressCancelBtn()
        {
            GameController.SharedInstance.notificationController.RemoveNotification(nModel);
            GameController.SharedInstance.viewController.RemoveView();

            string title = Language.Instance.GetText(LanguageConstants.GPSignInTitleText);
            string displayText = Language.Instance.GetText(LanguageConstants.GPSignInLaterDetailText);
            // Vector3.zero is passed as the dialog's position argument.
            GameController.SharedInstance.infoController.ShowDialog(title, displayText, InfoMessageType.Log, Vector3.zero);

            GameController.SharedInstance.gpSignInController.SetSignInPermissionDenied();
        } 
    }
}
