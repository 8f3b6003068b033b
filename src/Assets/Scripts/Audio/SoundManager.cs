using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.Audio
{
    /// <summary>
    /// Plays the game's sounds; here each sound played is printed.
    /// </summary>
    public class SoundManager : MonoBehaviourSingleton<SoundManager>
    {
        public void PlaySound(SoundList sound)
        {
            Debug.Log("[Sound] " + sound);
        }

        public void StopBackGroundMusic()
        {
            Debug.Log("[Sound] background music stopped");
        }
    }
}
