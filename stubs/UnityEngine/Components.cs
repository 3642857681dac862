// Stand-in for the Unity engine, not Unity itself: the components that the scripts use, each
// keeping the state that the scripts set so that the host can read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;

        public Material material
        {
            get => sharedMaterial;
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force;
        }
    }

    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_overrides = new Dictionary<string, AnimationClip>();
        public AnimatorOverrideController(RuntimeAnimatorController controller) { }

        public AnimationClip this[string name]
        {
            get => m_overrides.TryGetValue(name, out AnimationClip clip) ? clip : null;
            set => m_overrides[name] = value;
        }
    }

    public class AnimationClip : Object { }

    /// <summary>Keeps its parameters; a trigger reads as true once set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_parameters = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetTrigger(string name)
        {
            m_parameters[name] = true;
        }

        public void SetBool(string name, bool value)
        {
            m_parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return m_parameters.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays for its clip's length in real time, whatever the time scale.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        float m_end;

        public bool isPlaying => Engine.s_realTime < m_end;

        public void Play()
        {
            if (clip != null)
            {
                m_end = Engine.s_realTime + clip.length;
            }
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            m_end = System.Math.Max(m_end, Engine.s_realTime + clip.length);
        }
    }

    public class AudioHighPassFilter : Behaviour
    {
        public float cutoffFrequency = 5000f;
        public float highpassResonanceQ = 1f;
    }

    /// <summary>Plays from the start, as with Unity's play on awake, until stopped.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;

        public void Stop(bool withChildren)
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Keeps what the scripts ask of it; there is no nav mesh to walk.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        public bool isStopped;
        public Vector3 destination;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Only here so that the namespace exists for CFX_AutoStopLoopedEffect's using.</summary>
    internal static class Rendering { }
}
