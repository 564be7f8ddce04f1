// Stand-in for the Unity engine (UnityEngine): Transform. Children follow their parent's position and
// its turn about the vertical axis; angles read back as set, in 0 to 360.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        Vector3 localAngles;

        internal Transform()
        {
        }

        public Vector3 position
        {
            // Only the parent's yaw turns a child's offset in this stub; Unity applies the
            // parent's full rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + Turn(parentTransform.eulerAngles.y, localPosition);
            set => localPosition = parentTransform == null ? value : Turn(-parentTransform.eulerAngles.y, value - parentTransform.position);
        }

        public Vector3 eulerAngles
        {
            get => parentTransform == null ? localAngles : Normalize(parentTransform.eulerAngles + localAngles);
            set => localAngles = Normalize(parentTransform == null ? value : value - parentTransform.eulerAngles);
        }

        public Vector3 localEulerAngles
        {
            get => localAngles;
            set => localAngles = Normalize(value);
        }

        /// <summary>The unit vector of yaw and pitch; setting it turns the transform that way.</summary>
        public Vector3 forward
        {
            get
            {
                double yaw = eulerAngles.y * Math.PI / 180, pitch = eulerAngles.x * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
            set => eulerAngles = new Vector3(Degrees(Math.Atan2(-value.y, Math.Sqrt(value.x * value.x + value.z * value.z))), Degrees(Math.Atan2(value.x, value.z)), 0);
        }

        /// <summary>Setting it keeps the world position and angles.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position, worldAngles = eulerAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                eulerAngles = worldAngles;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// A root gives 0 in this stub; Unity gives its index among the scene's roots.
        /// </summary>
        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero)
                forward = direction;
        }

        public void LookAt(Transform target) => LookAt(target.position);

        static Vector3 Turn(float yaw, Vector3 v)
        {
            double r = yaw * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            return new Vector3((float)(v.x * cos + v.z * sin), v.y, (float)(v.z * cos - v.x * sin));
        }

        static float Degrees(double radians) => (float)Math.Round(radians * 180 / Math.PI, 4);

        static Vector3 Normalize(Vector3 angles) => new Vector3(Normalize(angles.x), Normalize(angles.y), Normalize(angles.z));

        static float Normalize(float angle)
        {
            angle %= 360;
            if (angle < 0)
                angle += 360;
            return angle >= 360 || angle == 0 ? 0 : angle;
        }
    }
}
