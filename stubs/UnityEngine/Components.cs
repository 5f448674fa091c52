// Stand-in for the Unity engine: the built-in components and assets the scripts use. Nothing is
// rendered, played or simulated; each keeps the state the scripts set and read.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override Object Clone()
        {
            Renderer copy = (Renderer)base.Clone();
            copy.material = (Material)material.Clone();
            return copy;
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject holder = Host.objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>());
                return holder == null ? null : holder.GetComponent<Camera>();
            }
        }
    }

    public class Collider : Component { }

    public class Collider2D : Component { }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        // The sum of the forces applied, which a run can read.
        public Vector3 force;

        public void AddForce(Vector3 applied)
        {
            force += applied;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        // A disabled source does not play, as in Unity; a muted one plays silently.
        public void Play()
        {
            isPlaying = enabled;
        }

        public void PlayDelayed(float delay)
        {
            Play();
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object { }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Shader : Object { }
}
