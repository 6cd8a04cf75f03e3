/*
 * A component with no members of its own.
 */
using UnityEngine;

namespace Velvomex.Ohsheep.Utils
{
    public class ScrollRectSnapStaticTrophyCabnet : MonoBehaviour
    {
    }
}
