// A stand-in for the Unity engine, not Unity: the components that hold state. There are no meshes
// and no physics engine: Physics.Raycast hits the ground plane y = 0, and triggers come as messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound plays, so isPlaying stays true until Pause, unlike Unity, where it turns false
        /// when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Moves at once, unlike Unity, which applies MovePosition in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CapsuleCollider : Collider { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class Camera : Behaviour
    {
        // 60 degrees of vertical field of view, the Screen's aspect
        public Ray ViewportPointToRay(Vector3 position)
        {
            float h = MathF.Tan(30 * Mathf.Deg2Rad);
            var d = new Vector3((2 * position.x - 1) * h * Screen.width / Screen.height, (2 * position.y - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            float distance = -ray.origin.y / ray.direction.y;
            hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance };
            return distance >= 0 && distance <= maxDistance;
        }
    }
}
