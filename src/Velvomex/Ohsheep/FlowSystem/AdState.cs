/*
 * States a network can report through GetVideoAdState.
 */
namespace Velvomex.Ohsheep.FlowSystem
{
    public enum AdState
    {
        Available,
        Requested,
        Error,
        NoFill,
        Finished
    }
}
