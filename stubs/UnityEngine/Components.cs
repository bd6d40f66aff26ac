// Stand-in for the game engine (UnityEngine): the built-in components the scripts use. They hold
// what the scripts set; the body falls and spins, the collider only meets others. See README.md.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Renderer : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public string playing;

        public void Play(string stateName) { playing = stateName; }
    }

    public class Animation : Behaviour
    {
        public string playing;

        public void Play(string animation) { playing = animation; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // A sphere: it meets another collider within the sum of their radii.
    public class Collider : Behaviour
    {
        public float radius = 1;
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        Vector3 velocity;
        Vector3 angularVelocity;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.deltaTime; }

        public void AddRelativeTorque(float x, float y, float z) { angularVelocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime; }

        internal void Step(float dt)
        {
            if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
            transform.position += velocity * dt;
            transform.rotation = Quaternion.Euler(angularVelocity * (Mathf.Rad2Deg * dt)) * transform.rotation;
        }
    }
}
