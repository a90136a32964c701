// Stand-in for the Unity engine: objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string nombre;
        public virtual string name { get { return nombre; } set { nombre = value; } }

        /// <summary>A copy of the GameObject and its components, named "NAME(Clone)", in the loaded scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be passed in this stub: a component, which Unity clones
            // together with its object, leaves o null and throws.
            var o = original as GameObject;
            var copia = new GameObject(o.name + "(Clone)") { tag = o.tag };
            copia.SetActive(o.activeSelf);
            foreach (var c in o.GetComponents<Component>()) copia.Add(c.Clone());
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia as T;
        }
    }

    public class GameObject : Object
    {
        List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        /// <summary>A new object in the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Host.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag; unlike Unity, no OnEnable or OnDisable runs.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            if (c is Transform t) { components.Remove(transform); transform = t; }
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type) { return Add((Component)Activator.CreateInstance(type)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Calls that method, private too, on each behaviour of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no behaviour has is skipped silently, where Unity by default logs an
            // error.
            foreach (var b in GetComponents<MonoBehaviour>()) Host.Call(b, methodName, value);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            return Host.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Runs to the first yield now; goes on when its WaitForSeconds has passed.</summary>
        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(routine); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>Turns forward towards the target, keeping the world up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.Euler(Quaternion.Grados(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Quaternion.Grados(Math.Atan2(d.x, d.z)), 0);
        }

        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
        public Vector2 anchoredPosition;
    }

    public struct Rect { public float width; }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        /// <summary>A velocity change away from the blast point, lowered by upwardsModifier as Unity does.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 d = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            // The change has size explosionForce times deltaTime at any distance within the radius
            // and ignores mass, unlike Unity's force, which weakens with distance.
            if (d.magnitude <= explosionRadius) velocity = velocity + d * (explosionForce * Time.deltaTime / d.magnitude);
        }
    }

    public class Collider : Component { public bool enabled = true; }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public class AudioSource : Component
    {
        public int plays;
        public void Play() { plays++; Debug.Log("sound: " + name); }
    }

    public class Sprite : Object { }
}
