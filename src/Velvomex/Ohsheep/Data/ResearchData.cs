/*
 * A data class with no members.
 */
namespace Velvomex.Ohsheep.Data
{
    public class ResearchData
    {
    }
}
