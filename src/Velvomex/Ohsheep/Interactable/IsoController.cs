/*
 * A scene component that holds the cabinet as TrophyCabnet.
 */
using UnityEngine;

namespace Velvomex.Ohsheep.Interactable
{
    public class IsoController : MonoBehaviour
    {
        public TrophyCabnet trophyCabnet;
    }
}
