using System;

namespace Velvomex.Ohsheep.Views
{
    public class ViewModel
    {
        public View view;
        public ViewTransition transition;
        /// <summary>
        /// Handed to the view's OnOpen.
        /// </summary>
        public object viewObject;
        public Action onViewClosed;
        public bool keepPreviousView;
    }
}
