// A plain stand-in for the Unity engine's objects, written from the game's calls: game objects
// with a transform hierarchy and components, copies made by Instantiate, and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False for null and for what has been destroyed.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        /// <summary>
        /// Copies the object (or a component's object) with its children and components as
        /// "name(Clone)"; fields that referred inside the original point at the matching copies.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object made in copies.Values)
                for (Type type = made.GetType(); made is Component && type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(made) is Object value && copies.TryGetValue(value, out Object mapped))
                            field.SetValue(made, mapped);
            return (T)copies[original];
        }

        /// <summary>Destroys the object after t seconds, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null) Engine.destroys.Add((Time.time + t, obj));
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object, placed in the scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// SetActive here only stores the flag and calls nothing during the call, whereas Unity's
        /// SetActive calls OnEnable or OnDisable on the object's behaviours before it returns.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component is only added to the list, with no Awake or OnEnable call, whereas
            // Unity's AddComponent runs Awake on a new MonoBehaviour before returning when its
            // object is active.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>The first active object in the scene with this name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in components)
            {
                if (component is Transform) continue;
                var made = (Component)component.Clone();
                if (made is MonoBehaviour behaviour) behaviour.started = behaviour.awake = behaviour.wasLive = false;
                copy.components.Add(made);
                copies[component] = made;
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copies).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            // Reparenting here keeps localPosition and localRotation, so the world pose moves with
            // the new parent; Unity's parent setter keeps the world position and rotation instead
            // and recomputes the local values.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Turns by Euler angles about the object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

        /// <summary>The child at a path such as "Gun/muzzleFlash", active or not, or null.</summary>
        public Transform Find(string n)
        {
            Transform found = this;
            foreach (string part in n.Split('/'))
                if ((found = found?.children.Find(c => c.name == part)) == null) return null;
            return found;
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, awake, wasLive;

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add((Time.time + time, this, methodName)); }

        public static void print(object message) { Engine.Log("print " + message); }
    }

    /// <summary>Yielded by a coroutine: it goes on at the first frame the seconds later.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
