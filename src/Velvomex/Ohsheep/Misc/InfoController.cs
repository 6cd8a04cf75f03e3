/*
 * Fills the info dialog's title and message, moves the dialog to the given position and then shows
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using Velvomex.Ohsheep.Utils;

namespace Velvomex.Ohsheep.Misc
{
    public class InfoController : MonoBehaviour
    {
        public GameObject infoDialog;
        public Text titleText;
        public Text messageText;

        public void ShowDialog(string title, string text, InfoMessageType messageType, Vector3 position)
        {
            titleText.text = title;
            messageText.text = text;
            // The position is local, so it is taken relative to the dialog's parent.
            infoDialog.transform.localPosition = position;
            infoDialog.SetActive(true);
        }
    }
}
