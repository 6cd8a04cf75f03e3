// Stand-in for the Tacticsoft TableView UI component: the type alone.
using UnityEngine;

namespace Tacticsoft
{
    public class TableView : MonoBehaviour
    {
    }
}
