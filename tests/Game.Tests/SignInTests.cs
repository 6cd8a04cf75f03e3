/*
 * Tests the Google Play sign-in prompt. Open adds a model to the notification list and pushes the
 * prompt view for it, keeping the model so AssertPromptGone can check both the view and the list
 * entry were removed. The wording follows the placement, OK asks for sign-in, and both cancel and
 * close store a refusal and show an info message.
 */
using UnityEngine;
using Velvomex.Ohsheep.Database;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Notification;
using Velvomex.Ohsheep.Views;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class SignInTests
    {
        private readonly GameController game = GameController.SharedInstance;
        /// <summary>
        /// The model from the latest Open; AssertPromptGone checks that exact instance left the
        /// list.
        /// </summary>
        private GPSignInNotificationModel model;

        private GPSignInNotificationView Open(Placement placement)
        {
            model = new GPSignInNotificationModel { placement = placement };
            game.notificationController.notifications.Add(model);
            // The model is passed as the view's data, which is how the view reads its placement.
            game.viewController.CreateView(ViewController.GetViewModel(View.GPSignInNotificationView, ViewTransition.BounceView, model, null, false));
            return (GPSignInNotificationView)game.viewController.CurrentView;
        }

        private void AssertPromptGone(GPSignInNotificationView view)
        {
            Assert.NotSame(view, game.viewController.CurrentView);
            Assert.DoesNotContain(model, game.notificationController.notifications);
        }

        [Fact]
        public void WordingFollowsThePlacement()
        {
            GPSignInNotificationView view = Open(Placement.Start);
            Assert.Equal("Sign in to keep your farm safe and play it on any device.", view.warningText.text);
            Assert.Equal("Sign In", view.okBtnText.text);
            Assert.Equal("No Thanks", view.cancelBtnText.text);
            Assert.Equal("Google Play Games", view.titleText.text);
            // Dismissed before the next Open so each prompt is checked as the top view.
            view.OnPressOkBtn();

            view = Open(Placement.InAppPurchase);
            Assert.Equal("Sign in to keep your purchases safe.", view.warningText.text);
            view.OnPressOkBtn();
        }

        [Fact]
        public void OkRemovesThePromptAndSignsIn()
        {
            GPSignInNotificationView view = Open(Placement.Start);
            // Capture returns the log output, where the sign-in request shows up.
            string output = GameFixture.Capture(view.OnPressOkBtn);
            AssertPromptGone(view);
            Assert.Contains("Social: sign-in asked", output);
        }

        [Fact]
        public void CancelOrCloseRemovesThePromptAndStoresTheRefusal()
        {
            foreach (bool cancel in new[] { true, false })
            {
                // Status and info title are reset on each pass, so the assertions show that this
                // pass wrote them.
                DatabaseManager.SetInt("GpSignInPermissionStatus", 0);
                game.infoController.titleText.text = null;
                GPSignInNotificationView view = Open(Placement.Start);
                if (cancel)
                {
                    view.OnPressCancelBtn();
                }
                else
                {
                    view.OnClose();
                }
                AssertPromptGone(view);
                Assert.Equal("Google Play Games", game.infoController.titleText.text);
                Assert.Equal("You can sign in later from the settings.", game.infoController.messageText.text);
                // 1 is the stored refusal, written on cancel and on close alike.
                Assert.Equal(1, DatabaseManager.GetInt("GpSignInPermissionStatus", 0));
            }
        }

        [Fact]
        public void StarterPackCrossRemovesTheViewOnTop()
        {
            GPSignInNotificationView view = Open(Placement.Start);
            // A fresh StarterPackEventManager's cross button is expected to remove the view on top
            // even when that is the sign-in prompt.
            new GameObject("StarterPack").AddComponent<StarterPackEventManager>().OnPressCrossBtn();
            Assert.NotSame(view, game.viewController.CurrentView);
        }
    }
}
