/*
 * Places a dog object inside the cell's container and toggles whether it is shown. UseDogObject
 * must run before the show, hide and hidden-state members, because they all read the dog object it
 * stores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Velvomex.Ohsheep.Services;
using Velvomex.Ohsheep.Misc;

namespace Velvomex.Ohsheep.Views
{
    public class DogCellController : MonoBehaviour
    {
        /// <summary>
        /// Reads activeInHierarchy, so the dog also counts as hidden when a parent is inactive, not
        /// only after HideDogObject.
        /// </summary>
        public bool IsDogHidden { get { return !dogObject.activeInHierarchy; } }

        public Transform dogContainer;
        public GameObject puzzleDecoObj;

        Animation anim;
        GameObject dogObject;
        List<string> allAnimationNames;
        string currentAnimation;

        public Image eggImage;
        public Image nestImage;
        public Image nestBackImage;
        public GameObject lockedObject;
        public GameObject nestObject;
        public Animator eggAnimation;

        public void UseDogObject(GameObject dogObj)
        {
            dogObject = dogObj;
            // Passing false keeps the dog's local values instead of its world position, and the
            // next lines then overwrite them to centre it.
            dogObject.transform.SetParent(dogContainer, false);
            dogObject.transform.localPosition = Vector3.zero;
            dogObject.transform.localRotation = Quaternion.identity;
            // Starting from identity, this turns the dog -15 degrees about its local Y axis, so
            // each placed dog ends at the same slight angle.
            dogObject.transform.Rotate(new Vector3(0.0f, -15.0f, 0.0f));
        }

        public void HideDecoObject()
        {
            // When no deco object is assigned, this does nothing.
            if (puzzleDecoObj != null)
            {
                puzzleDecoObj.SetActive(false);
            }
        }

        public void HideDogObject()
        {
            dogObject.SetActive(false);
        }

        public void ShowDogObject()
        {
            dogObject.SetActive(true);
        }

        public void AnimateDog()
        {
        }

        public void AnimatePurchasedDog()
        {            
        }

        public void StopDogAnimation()
        {          
        }


    }
}
