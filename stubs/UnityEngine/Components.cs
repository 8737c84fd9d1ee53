// Stand-in for Unity's built-in components and assets (physics 2D, renderers, Animator,
// ParticleSystem, Camera, audio, UI Image). Nothing is simulated or drawn: each keeps what is set.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    // Physics is not simulated: velocity is kept and forces change it (mass 1).
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity = velocity + (mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime);
        }
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object { }
    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Animator : Component
    {
        public string lastTrigger;
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                // Unlike Unity, a disabled Camera component still counts here.
                return Engine.World().Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        // Orthographic: the screen's height spans twice orthographicSize world units.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 cam = transform.position;
            return new Vector3(cam.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                cam.y + (position.y - Screen.height / 2f) * unitsPerPixel, cam.z + position.z);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, because no clip ever ends here; in Unity it turns false
        /// when a clip that does not loop finishes.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }
}
