/*
 * Kinds of info message; Log is the only one.
 */
namespace Velvomex.Ohsheep.Utils
{
    public enum InfoMessageType
    {
        Log
    }
}
