// Stand-in for Unity (UnityEngine): objects, the loaded scene's registry, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string nombre;
        public virtual string name { get => nombre; set => nombre = value; }
        internal bool destruido;
        static readonly List<Object> porDestruir = new List<Object>();

        public static void Destroy(Object o) { if ((object)o != null) porDestruir.Add(o); }

        // the host calls this at the end of each frame
        public static void DestruyePendientes()
        {
            foreach (var o in porDestruir.ToArray())
            {
                if (o is GameObject g) g.Destruye();
                else if (o is Component c) { c.destruido = true; c.gameObject.componentes.Remove(c); }
            }
            porDestruir.Clear();
        }

        public static Object FindObjectOfType(Type tipo) =>
            GameObject.escena.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).FirstOrDefault(c => tipo.IsInstanceOfType(c));

        static bool Nulo(Object o) => (object)o == null || o.destruido;
        public static bool operator ==(Object a, Object b) => Nulo(a) ? Nulo(b) : !Nulo(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Nulo(o);
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        // the loaded scene: every object in it, children too
        public static readonly List<GameObject> escena = new List<GameObject>();
        // the names of the scene's objects destroyed since it loaded: Find gives null for them, as in Unity
        public static readonly HashSet<string> destruidos = new HashSet<string>();
        internal readonly List<Component> componentes = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string nombre)
        {
            name = nombre;
            transform = new Transform();
            transform.Une(this);
            escena.Add(this);
        }

        public static GameObject Find(string nombre)
        {
            var todos = escena.Where(g => g.name == nombre).ToList();
            if (todos.Count == 0) return destruidos.Contains(nombre) ? null : new GameObject(nombre); // else a blank placeholder for the scene's art
            return todos.FirstOrDefault(g => g.activeInHierarchy);
        }

        public bool activeInHierarchy => activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool valor) => activeSelf = valor;

        internal void Destruye()
        {
            destruido = true;
            escena.Remove(this);
            destruidos.Add(name);
            foreach (var c in componentes) c.destruido = true;
            foreach (var h in transform.hijos.ToArray()) h.gameObject.Destruye();
            if ((object)transform.parent != null) transform.parent.hijos.Remove(transform);
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
        public Component AddComponent(Type tipo)
        {
            var c = (Component)Activator.CreateInstance(tipo);
            c.Une(this);
            componentes.Add(c);
            return c;
        }

        public Component GetComponent(Type tipo)
        {
            var c = componentes.FirstOrDefault(x => tipo.IsInstanceOfType(x));
            // an engine component that the scene does not hold is added blank; scripts only when attached
            if (c == null && !typeof(MonoBehaviour).IsAssignableFrom(tipo) && !tipo.IsAbstract) c = AddComponent(tipo);
            return c;
        }
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component[] GetComponentsInChildren(Type tipo) =>
            new[] { this }.Concat(transform.Descendientes().Select(t => t.gameObject)).SelectMany(g => g.componentes).Where(tipo.IsInstanceOfType).ToArray();

        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        public AudioSource audio => GetComponent<AudioSource>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        internal virtual void Une(GameObject g) => gameObject = g;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Renderer renderer => gameObject.renderer;
        public GUITexture guiTexture => gameObject.guiTexture;
        public AudioSource audio => gameObject.audio;
        public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        /// <summary>
        /// When no component has that class name, the name is looked up as a UnityEngine type. An
        /// engine type not on the object is then added blank, where Unity gives null.
        /// </summary>
        public Component GetComponent(string tipo) =>
            gameObject.componentes.FirstOrDefault(c => c.GetType().Name == tipo) ?? GetComponent(typeof(Component).Assembly.GetType("UnityEngine." + tipo));
        /// <summary>
        /// GetComponentsInChildren does not skip inactive children, so one of them can be returned.
        /// Unity skips them by default. When nothing matches, the call falls back to GetComponent,
        /// which may add a blank engine component.
        /// </summary>
        public Component GetComponentInChildren(Type tipo) =>
            gameObject.GetComponentsInChildren(tipo).FirstOrDefault() ?? GetComponent(tipo);
        public T GetComponentInChildren<T>() where T : Component => (T)GetComponentInChildren(typeof(T));
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);


        public Transform parent
        {
            get => padre;
            set
            {
                if ((object)padre != null) padre.hijos.Remove(this);
                padre = value;
                if ((object)value != null) value.hijos.Add(this);
            }
        }

        internal IEnumerable<Transform> Descendientes() => hijos.SelectMany(h => new[] { h }.Concat(h.Descendientes()));

        public Vector3 position
        {
            // The parent's localScale is never applied to the child's offset, unlike Unity. For
            // example, with a parent at (0,0,0) with scale 2 and a child with localPosition
            // (1,0,0), this returns (1,0,0) where Unity gives (2,0,0).
            get => (object)padre == null ? localPosition : padre.position + padre.rotation * localPosition;
            set => localPosition = (object)padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position);
        }
        public Quaternion rotation
        {
            get => (object)padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = (object)padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 v) => rotation * v;
        public Vector3 InverseTransformDirection(Vector3 v) => Quaternion.Inverse(rotation) * v;

        public void Rotate(Vector3 angulos, Space relativo = Space.Self)
        {
            if (relativo == Space.Self) localRotation = localRotation * Quaternion.Euler(angulos);
            else rotation = Quaternion.Euler(angulos) * rotation;
        }

        // a child that the scene does not hold is a blank placeholder
        public Transform Find(string nombre)
        {
            var hijo = hijos.FirstOrDefault(t => t.name == nombre);
            if ((object)hijo != null) return hijo;
            hijo = new GameObject(nombre).transform;
            hijo.parent = this;
            return hijo;
        }
        public Transform FindChild(string nombre) => Find(nombre);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator rutina) => Coroutine.Arranca(this, rutina);
        public Coroutine StartCoroutine_Auto(IEnumerator rutina) => StartCoroutine(rutina);
        public static void print(object mensaje) => Debug.Log(mensaje);
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        public readonly float segundos;
        public WaitForSeconds(float segundos) { this.segundos = segundos; }
    }

    // A coroutine runs to its first yield when started; the host advances the rest each frame.
    public class Coroutine : YieldInstruction
    {
        public static readonly List<Coroutine> activas = new List<Coroutine>();
        readonly MonoBehaviour dueno;
        readonly IEnumerator rutina;
        float hasta;
        Coroutine anidada;
        public bool terminada { get; private set; }

        Coroutine(MonoBehaviour dueno, IEnumerator rutina) { this.dueno = dueno; this.rutina = rutina; }

        internal static Coroutine Arranca(MonoBehaviour dueno, IEnumerator rutina)
        {
            var c = new Coroutine(dueno, rutina);
            c.Paso();
            if (!c.terminada) activas.Add(c);
            return c;
        }

        void Paso()
        {
            if (!rutina.MoveNext()) { terminada = true; return; }
            hasta = rutina.Current is WaitForSeconds w ? Time.time + w.segundos : 0;
            anidada = rutina.Current as Coroutine;
        }

        // called by the host once a frame, after Update
        public static void AvanzaTodas()
        {
            foreach (var c in activas.ToArray())
            {
                try
                {
                    // Only destroying the owner ends a coroutine. Deactivating its GameObject does
                    // not, though in Unity that stops it.
                    if (c.dueno.destruido) c.terminada = true;
                    else if (Time.time >= c.hasta && (c.anidada == null || c.anidada.terminada)) c.Paso();
                }
                catch (Exception e) { c.terminada = true; Debug.Log(e); }
                if (c.terminada) activas.Remove(c);
            }
        }
    }
}
