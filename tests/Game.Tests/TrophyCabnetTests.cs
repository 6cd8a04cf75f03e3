/*
 * Tests the trophy cabinet view and the dog cell. OpenCabinet pushes the cabinet view with a given
 * object. The view accepts true or null, opens its trophy tab and closes on OnClose, but a string
 * fails with InvalidCastException. DogCellController must parent a dog at its container with a
 * fixed turn, toggle its visibility, and hide its puzzle decoration even when none is set.
 */
using System;
using UnityEngine;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.TrophyCabnet;
using Velvomex.Ohsheep.Views;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class TrophyCabnetTests
    {
        private readonly ViewController viewController = GameController.SharedInstance.viewController;

        private void OpenCabinet(object viewObject)
        {
            viewController.CreateView(ViewController.GetViewModel(View.TrophyCabnetRefs, ViewTransition.BounceView, viewObject, null, false));
        }

        [Fact]
        public void CabinetOpensFromGameplayOrElsewhereAndCloses()
        {
            // true and null stand for opening from gameplay and from elsewhere; both must reach
            // the trophy tab.
            foreach (object viewObject in new object[] { true, null })
            {
                OpenCabinet(viewObject);
                TrophyCabnetRefs cabinet = Assert.IsType<TrophyCabnetRefs>(viewController.CurrentView);
                Assert.True(cabinet.TrophyCabnetTab.activeInHierarchy);
                cabinet.OnClose();
                Assert.NotSame(cabinet, viewController.CurrentView);
            }
            Assert.Throws<InvalidCastException>(() => OpenCabinet("gameplay"));
            // Called after the failed open so nothing it left stays on top for later tests.
            viewController.RemoveView();
        }

        [Fact]
        public void DogSitsTurnedAtTheCellOriginAndHidesAndShows()
        {
            DogCellController cell = new GameObject("DogCell").AddComponent<DogCellController>();
            GameObject dog = new GameObject("Dog");
            cell.UseDogObject(dog);
            // A second call with the same dog must leave it placed the same way.
            cell.UseDogObject(dog);
            Assert.Same(cell.dogContainer, dog.transform.parent);
            Assert.Equal(Vector3.zero, dog.transform.localPosition);
            // -15 degrees about Y: (0, sin(-7.5), 0, cos(-7.5)).
            Quaternion rotation = dog.transform.localRotation;
            Assert.Equal(0f, rotation.x, 5);
            Assert.Equal(-0.1305262f, rotation.y, 5);
            Assert.Equal(0f, rotation.z, 5);
            Assert.Equal(0.9914449f, rotation.w, 5);

            cell.HideDogObject();
            Assert.True(cell.IsDogHidden);
            cell.ShowDogObject();
            Assert.False(cell.IsDogHidden);

            cell.HideDecoObject();
            Assert.False(cell.puzzleDecoObj.activeInHierarchy);
            cell.puzzleDecoObj = null;
            // With no decoration set, hiding again must not throw.
            cell.HideDecoObject();
        }
    }
}
