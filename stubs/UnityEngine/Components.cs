// Stand-in for Unity's built-in components and assets that the scripts use: Collider, Animator,
// AudioSource, Camera, MeshRenderer, Material, Sprite. They hold state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Sprite : Object { }
}
