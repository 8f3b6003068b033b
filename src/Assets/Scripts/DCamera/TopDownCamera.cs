/*
 * Moves a camera after a target transform in FixedUpdate, easing toward the target position plus
 * the current offset. Each horizontal axis is frozen whenever the target's coordinate on that axis
 * lies outside a bounds box. The Change*Offset methods pick the offset, which is zero until one of
 * them is called. The Change*Size methods ease the orthographic size in a coroutine, first
 * stopping any coroutine already running so only one size change runs at a time. Target must be
 * set before the first FixedUpdate, because its position is read there.
 */
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.DCamera
{
    public class TopDownCamera : CacheTransformMonoBehaviour
    {
        private Camera _camera;
        public Transform Target;
        private Vector3 _offset;
        [SerializeField] private Vector3 _normalOffset;
        [SerializeField] private Vector3 _bossOffset;
        [SerializeField] private Vector3 _worldBossOffset;


        public float Smoothing = 5f;
        [SerializeField] private float _normalSize = 4.5f;
        [SerializeField] private float _worldBossSize = 6f;

        /// <summary>
        /// The box is centred at the origin with extents 3.5, 1 and 4, so x is free in [-3.5, 3.5]
        /// and z in [-4, 4]. Each test puts 0 on the other axes, so 0 must lie inside the box on
        /// those axes.
        /// </summary>
        [SerializeField] private Bounds _cameraBounds = new Bounds(Vector3.zero, new Vector3(7f, 2f, 8f));

        private bool _lockX;
        private bool _lockZ;

        private bool _lockPos;

        protected override void Awake()
        {
            base.Awake();
            _camera = GetComponent<Camera>();
        }

        public void SetTarget(Transform target)
        {
            Target = target;
        }

        private void FixedUpdate()
        {
            // Each axis starts locked and is freed when the target's coordinate on it lies in the
            // box; if neither is freed the camera stays put. Example: a target at x 5, z 2 leaves
            // x locked and frees z.
            _lockX = _lockZ = _lockPos = true;

            if (_cameraBounds.Contains(new Vector3(Target.position.x, 0f, 0f)))
            {
                _lockX = false;
                _lockPos = false;
            }

            if (_cameraBounds.Contains(new Vector3(0f, 0f, Target.position.z)))
            {
                _lockZ = false;
                _lockPos = false;
            }

            if (!_lockPos)
            {
                var newPosition = Target.position + _offset;
                // In FixedUpdate Time.deltaTime is the fixed step, so with Smoothing 5 and a 0.02
                // s step the camera closes 10% of the gap each step; Lerp clamps t at 1.
                newPosition = Vector3.Lerp(CacheTransform.position, newPosition, Smoothing * Time.deltaTime);

                if (_lockX)
                {
                    // A locked axis keeps the camera's current value, while y and any free axis
                    // still ease.
                    newPosition.x = CacheTransform.position.x;
                }

                if (_lockZ)
                {
                    newPosition.z = CacheTransform.position.z;
                }

                CacheTransform.position = newPosition;
            }
        }

        public void ChangeNormalOffset()
        {
            _offset = _normalOffset;
        }

        public void ChangeDowmOffset()
        {
            _offset = _bossOffset;
        }

        public void ChangeWorldBossOffset()
        {
            _offset = _worldBossOffset;
        }

        public void ChangeNormalSize()
        {
            StopAllCoroutines();
            StartCoroutine(ChangeCameraSize(_normalSize));
        }

        public void ChangeWorldBossSize()
        {
            StopAllCoroutines();
            StartCoroutine(ChangeCameraSize(_worldBossSize));
        }

        private System.Collections.IEnumerator ChangeCameraSize(float targetSize)
        {
            // Stops once within 0.1 of the goal, so the size settles near targetSize but not
            // exactly on it.
            while (Mathf.Abs(targetSize - _camera.orthographicSize) > 0.1f)
            {
                _camera.orthographicSize =
                    Mathf.Lerp(_camera.orthographicSize, targetSize, 3f * Time.deltaTime);
                yield return null;
            }
        }
    }
}
