/*
 * Extension methods that read or set one axis of a Transform's world or local position or Euler
 * rotation. Each setter copies the Vector3, changes one component and assigns the whole vector
 * back, because the property returns a struct copy and editing only its field would not reach the
 * Transform.
 */
using UnityEngine;

namespace Assets.Scripts.General
{
    public static class ExtraTransform
    {
        #region X

        /// <summary>
        /// 仅设置Transform的X
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="x">x</param>
        public static void SetX(this Transform transform, float x)
        {
            // On a child under a rotated or scaled parent, this can change several localPosition
            // components while keeping the other world axes.
            Vector3 valueVector3 = transform.position;
            valueVector3.x = x;
            transform.position = valueVector3;
        }

        public static void SetLocalX(this Transform transform, float x)
        {
            // Local setters work in the parent's space; with no parent they match the world
            // versions.
            Vector3 valueVector3 = transform.localPosition;
            valueVector3.x = x;
            transform.localPosition = valueVector3;
        }


        /// <summary>
        /// Getters return one component of the current value, so reading and then setting through
        /// these keeps the other axes untouched.
        /// </summary>
        public static float GetX(this Transform transform)
        {
            return transform.position.x;
        }

        public static float GetLocalX(this Transform transform)
        {
            return transform.localPosition.x;
        }

        #endregion X

        #region Y

        public static void SetY(this Transform transform, float y)
        {
            Vector3 valueVector3 = transform.position;
            valueVector3.y = y;
            transform.position = valueVector3;
        }

        public static void SetLocalY(this Transform transform, float y)
        {
            Vector3 valueVector3 = transform.localPosition;
            valueVector3.y = y;
            transform.localPosition = valueVector3;
        }


        public static float GetY(this Transform transform)
        {
            return transform.position.y;
        }

        public static float GetLocalY(this Transform transform)
        {
            return transform.localPosition.y;
        }

        #endregion Y

        #region Z

        public static void SetZ(this Transform transform, float z)
        {
            Vector3 valueVector3 = transform.position;
            valueVector3.z = z;
            transform.position = valueVector3;
        }

        public static void SetLocalZ(this Transform transform, float z)
        {
            Vector3 valueVector3 = transform.localPosition;
            valueVector3.z = z;
            transform.localPosition = valueVector3;
        }


        public static float GetZ(this Transform transform)
        {
            return transform.position.z;
        }

        public static float GetLocalZ(this Transform transform)
        {
            return transform.localPosition.z;
        }

        #endregion Z

        #region rotation

        public static void SetRotateX(this Transform transform, float x)
        {
            // Euler angles are stored as a rotation, so a value written here may read back as a
            // different but equivalent angle; for example, -10 reads as 350.
            Vector3 valueVector3 = transform.eulerAngles;
            valueVector3.x = x;
            transform.eulerAngles = valueVector3;
        }

        public static void SetLocalRotateX(this Transform transform, float x)
        {
            Vector3 valueVector3 = transform.localEulerAngles;
            valueVector3.x = x;
            transform.localEulerAngles = valueVector3;
        }

        /// <summary>
        /// Unity reports these angles in the range 0 to 360, so comparisons must allow for that.
        /// </summary>
        public static float GetRotateX(this Transform transform)
        {
            return transform.eulerAngles.x;
        }

        public static float GetLocalRotateX(this Transform transform)
        {
            return transform.localEulerAngles.x;
        }

        public static void SetRotateY(this Transform transform, float y)
        {
            // Setting one Euler axis keeps the other two as currently read, and those may already
            // differ from the values last written.
            Vector3 valueVector3 = transform.eulerAngles;
            valueVector3.y = y;
            transform.eulerAngles = valueVector3;
        }

        public static void SetLocalRotateY(this Transform transform, float y)
        {
            Vector3 valueVector3 = transform.localEulerAngles;
            valueVector3.y = y;
            transform.localEulerAngles = valueVector3;
        }

        public static float GetRotateY(this Transform transform)
        {
            return transform.eulerAngles.y;
        }

        public static float GetLocalRotateY(this Transform transform)
        {
            return transform.localEulerAngles.y;
        }

        public static void SetRotateZ(this Transform transform, float z)
        {
            Vector3 valueVector3 = transform.eulerAngles;
            valueVector3.z = z;
            transform.eulerAngles = valueVector3;
        }

        public static void SetLocalRotateZ(this Transform transform, float z)
        {
            Vector3 valueVector3 = transform.localEulerAngles;
            valueVector3.z = z;
            transform.localEulerAngles = valueVector3;
        }

        public static float GetRotateZ(this Transform transform)
        {
            return transform.eulerAngles.z;
        }

        public static float GetLocalRotateZ(this Transform transform)
        {
            return transform.localEulerAngles.z;
        }

        #endregion
    }
}
