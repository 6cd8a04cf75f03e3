/*
 * Plays the reward collection clip once through the sfx source of the instance stored by the most
 * recent Awake.
 */
using UnityEngine;
using Velvomex.Ohsheep.Database;

namespace Velvomex.Ohsheep.Sound
{
    public class SoundController : MonoBehaviour
    {
        public AudioSource sfxSource;
        public AudioClip rewardCollectionClip;

        private static SoundController instance;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Plays only while sound effects are on (SFXKey 1, the default).
        /// </summary>
        public static void PlayRewardCollectionSound()
        {
            if (DatabaseManager.GetInt("SFXKey", 1) == 1)
            {
                // instance is set only in Awake, so a SoundController must have woken before this
                // is called.
                instance.sfxSource.PlayOneShot(instance.rewardCollectionClip);
            }
        }
    }
}
