using System;
using System.Collections.Generic;
using UnityEngine;
using Velvomex.Ohsheep.TrophyCabnet;

namespace Velvomex.Ohsheep.Views
{
    /// <summary>
    /// Keeps the open views as a stack: CreateView opens one on top, RemoveView takes the top one away.
    /// </summary>
    public class ViewController : MonoBehaviour
    {
        public RewardViewController rewardViewController;

        private static readonly Dictionary<View, Type> viewTypes = new Dictionary<View, Type>
        {
            { View.IsoExpansionScreenShotView, typeof(IsoExpansionScreenShotView) },
            { View.TrophyCabnetRefs, typeof(TrophyCabnetRefs) },
            { View.GPSignInNotificationView, typeof(GPSignInNotificationView) }
        };

        private List<BaseView> openViews = new List<BaseView>();

        public BaseView CurrentView
        {
            get { return (openViews.Count > 0) ? openViews[openViews.Count - 1] : null; }
        }

        /// <summary>
        /// Views open without a transition and over the open ones, so only the view and its view
        /// object are kept.
        /// </summary>
        public static ViewModel GetViewModel(View view, ViewTransition transition, object viewObject, Action onViewClosed, bool keepPreviousView)
        {
            return new ViewModel { view = view, viewObject = viewObject };
        }

        /// <summary>
        /// The view is on top before its OnOpen runs.
        /// </summary>
        public void CreateView(ViewModel viewModel)
        {
            GameObject viewObject = new GameObject(viewModel.view.ToString());
            viewObject.transform.SetParent(transform, false);
            BaseView baseView = (BaseView)viewObject.AddComponent(viewTypes[viewModel.view]);
            openViews.Add(baseView);
            baseView.OnOpen(viewModel.viewObject);
        }

        /// <summary>
        /// Does not call the view's OnClose, since a view's OnClose is what calls this.
        /// </summary>
        public void RemoveView()
        {
            BaseView topView = CurrentView;
            openViews.Remove(topView);
            Destroy(topView.gameObject);
        }
    }
}
