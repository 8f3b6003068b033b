/*
 * Destroys its GameObject DestroyTime seconds after Start, reading the value once.
 */
using UnityEngine;

namespace Assets.Scripts.General
{
    public class DestroyGameObjectInTime : MonoBehaviour
    {
        public float DestroyTime = 1.0f;

        private void Start()
        {
            Destroy(gameObject, DestroyTime);
        }
    }
}
