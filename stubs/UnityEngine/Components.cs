// Stand-in for Unity's built-in components and assets that this project uses: not the engine, only what
// is called. A Rigidbody of mass 1 takes its forces and gravity into its velocity each frame and moves.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        Vector3 force;

        public void AddForce(Vector3 f)
        {
            force = force + f;
        }

        internal void Step(float dt)
        {
            velocity = velocity + (force + (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero)) * dt;
            force = Vector3.zero;
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        bool playing;

        public bool isPlaying => playing;
        public void Play() => playing = true;
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material[] materials;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
