// Stand-in for Unity's built-in components. No sound card, no renderer: AudioSource, Camera,
// Renderer, ParticleSystem, Canvas and Mesh keep their values and play or draw nothing. Animator
// keeps the state it was told to play and its parameters. NavMeshAgent walks its transform
// straight toward its destination at its speed each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        /// <summary>
        /// Once playing, isPlaying stays true until Stop, since no clip ever ends here; in Unity it
        /// turns false when a non-looping clip finishes.
        /// </summary>
        public bool isPlaying { get; private set; }

        /// <summary>As in Unity, a source without a clip, or a disabled one, does not start playing.</summary>
        public void Play()
        {
            isPlaying = clip != null && isActiveAndEnabled;
        }

        public void Stop()
        {
            isPlaying = false;
        }

    }

    public class AudioListener : Behaviour
    {
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name)
        {
            return state == name;
        }

        /// <summary>
        /// The tag is compared with the state name here; Unity keeps a state's tag apart from its
        /// name.
        /// </summary>
        public bool IsTag(string tag)
        {
            return state == tag;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = state };
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) && (bool)v;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float radius = 0.5f;
        public float height = 2f;
        public float stoppingDistance;
        bool hasPath;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void ResetPath()
        {
            hasPath = false;
        }

        public void Stop()
        {
            hasPath = false;
        }

        internal override void Tick(float deltaTime)
        {
            if (!hasPath)
            {
                return;
            }
            Vector3 pos = transform.position;
            Vector3 target = new Vector3(destination.x, pos.y, destination.z);
            float left = Vector3.Distance(pos, target) - stoppingDistance;
            if (left <= 0f)
            {
                hasPath = false;
                return;
            }
            // The agent faces its target at once and moves at full speed, unlike Unity's, which
            // turns at angularSpeed and accelerates.
            transform.LookAt(target);
            transform.position = Vector3.MoveTowards(pos, target, System.Math.Min(speed * deltaTime, left));
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class ParticleSystem : Component
    {
        public float startDelay;

        public void Pause()
        {
        }

        public void Simulate(float t, bool withChildren, bool restart)
        {
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
    }

    public class Mesh : Object
    {
        internal readonly List<UI.UIVertex> verts = new List<UI.UIVertex>();
        internal readonly List<int> indices = new List<int>();
    }
}
