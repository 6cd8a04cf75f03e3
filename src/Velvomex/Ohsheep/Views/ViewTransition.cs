/*
 * Transition names; GetViewModel accepts one but does not keep it.
 */
namespace Velvomex.Ohsheep.Views
{
    public enum ViewTransition
    {
        BounceView
    }
}
