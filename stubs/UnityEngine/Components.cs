// Stand-in for the Unity engine, written for this project: the built-in components the scripts use.
// No rendering, audio output or physics: each keeps the state that the scripts set and read.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds => new Bounds { center = transform.position };
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds =>
            new Bounds { center = transform.position, extents = new Vector3(size.x / 2, size.y / 2, 0) };
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // Orthographic: the screen's height spans twice orthographicSize, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var unit = 2 * orthographicSize / pixelHeight;
            var at = transform.position;
            return new Vector3(at.x + (position.x - pixelWidth / 2f) * unit,
                at.y + (position.y - pixelHeight / 2f) * unit, at.z + position.z);
        }
    }
}
