namespace Velvomex.Ohsheep.Views
{
    public class ViewModel
    {
        public View view;
        /// <summary>
        /// Handed to the view's OnOpen.
        /// </summary>
        public object viewObject;
    }
}
