using UnityEngine.UI;
using Velvomex.Ohsheep.Game;

namespace Velvomex.Ohsheep.Views
{
    /// <summary>
    /// Shows the iso expansion screenshot; sharing it pays its reward and closes the view.
    /// </summary>
    public class IsoExpansionScreenShotView : BaseView
    {
        public Image screenShotImage;

        public override void OnOpen(object viewObject)
        {
            screenShotImage.sprite = GameController.SharedInstance.isoExpansionScreenShotController.ScreenShotSprite;
        }

        public override void OnClose()
        {
            GameController.SharedInstance.viewController.RemoveView();
        }

        public void OnPressShareBtn()
        {
            GameController.SharedInstance.isoExpansionScreenShotController.AddReward();
            OnClose();
        }
    }
}
