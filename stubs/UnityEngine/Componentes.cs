// Stand-in for Unity (UnityEngine): engine components. Physics, rendering and sound are not rebuilt:
// a flat ground at y = 0, rigidbodies that integrate forces and gravity, and the state of the rest.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public const float reposo = 0.5f; // a body rests on the ground with its centre this high
        public Vector3 velocity = Vector3.zero;
        public Vector3 angularVelocity = Vector3.zero;
        public Vector3 centerOfMass = Vector3.zero;
        public float mass = 1;
        Vector3 fuerza = Vector3.zero;
        bool dormido;

        public void AddForce(Vector3 f) { fuerza = fuerza + f; dormido = false; }
        public void Sleep() { dormido = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public Vector3 GetPointVelocity(Vector3 punto) => velocity;

        // the host calls this on every fixed step, after FixedUpdate
        public static void PasoFisico(float dt)
        {
            foreach (var r in GameObject.escena.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).OfType<Rigidbody>().ToArray())
            {
                var t = r.transform;
                if (r.dormido && r.fuerza.magnitude == 0) continue;
                r.velocity = r.velocity + (r.fuerza / r.mass + new Vector3(0, -9.81f, 0)) * dt;
                r.fuerza = Vector3.zero;
                var p = t.position + r.velocity * dt;
                if (p.y < reposo) { p.y = reposo; r.velocity = new Vector3(r.velocity.x, 0, r.velocity.z); }
                t.position = p;
                if (r.angularVelocity.magnitude > 0) t.Rotate(r.angularVelocity * (dt * 180 / Mathf.PI), Space.World);
            }
        }
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float radius = 0.4f;
        public bool isGrounded => transform.position.y <= radius + 0.2f;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        // the flat ground, named Terreno, at y = 0
        public static bool Raycast(Vector3 origen, Vector3 direccion, out RaycastHit hit, float distancia)
        {
            hit = default;
            float largo = direccion.magnitude;
            if (origen.y < 0 || direccion.y >= 0 || largo == 0) return false;
            float t = origen.y / -direccion.y;
            float d = t * largo;
            if (d > distancia) return false;
            hit.point = origen + direccion * t;
            hit.point.y = 0;
            hit.distance = d;
            hit.transform = GameObject.Find("Terreno").transform;
            return true;
        }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public GameObject gameObject;
    }

    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
        public Vector3 worldVelocity, localVelocity;
        public void Emit(Vector3 pos, Vector3 velocidad, float tamano, float energia, Color color) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1, volume = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) { }
    }

    public static class AudioListener { public static float volume = 1; }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        // the stand-in lays no text out: a text answers a touch in a 64x64 box at its position, as a blank texture does
        public bool HitTest(Vector3 punto) => GUITexture.EnPantalla(transform.position, new Rect(-32, -32, 64, 64)).Contains(punto);
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset = new Rect(-32, -32, 64, 64); // a blank 64x64 texture
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        // a rect in pixels placed at a viewport position (0..1)
        internal static Rect EnPantalla(Vector3 p, Rect r) => new Rect(p.x * Screen.width + r.x, p.y * Screen.height + r.y, r.width, r.height);
        public Rect Pantalla() => EnPantalla(transform.position, pixelInset);
        public bool HitTest(Vector3 punto) => Pantalla().Contains(punto);
    }

    public class TextMesh : Component { public string text = ""; }

    public static class GUI
    {
        public static void DrawTexture(Rect r, Texture t) { }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angulo, Vector2 pivote) { }
    }
}
