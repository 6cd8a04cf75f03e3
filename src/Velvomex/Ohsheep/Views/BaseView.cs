using UnityEngine;

namespace Velvomex.Ohsheep.Views
{
    /// <summary>
    /// A view that ViewController opens on top of the others.
    /// </summary>
    public abstract class BaseView : MonoBehaviour
    {
        public abstract void OnOpen(object viewObject);

        public abstract void OnClose();
    }
}
