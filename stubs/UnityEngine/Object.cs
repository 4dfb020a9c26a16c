// Stand-in for the Unity engine: objects, components and the frame loop that the game's scripts run
// in. No renderer and no physics: the player in stubs/Player drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Awake runs on every component here, through Live and Wake, whether or not the object is
    /// active, where Unity calls Awake only once the object is active in the hierarchy.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /**** A destroyed object compares equal to null ****/
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = original.Copy(null, map);
            foreach (var component in map.Values.OfType<Component>())
            {
                component.Relink(map);
            }
            copy.name += "(Clone)";
            Engine.Live(copy);
            return copy;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Time.time + t));

        public static void DontDestroyOnLoad(GameObject target) => target.keep = true;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, live, keep;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (live)
            {
                Engine.Wake(component);
            }
            return component;
        }

        /// <summary>
        /// A message that no behaviour defines is skipped silently here, where Unity's SendMessage
        /// by default logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }

        /// <summary>
        /// Only whole names are matched here, where Unity's Find also accepts a path through the
        /// hierarchy separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        /**** Copies this object, its components and its children; map takes each original to its copy ****/
        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(name) { tag = tag, active = active };
            map[this] = go;
            map[transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.eulerAngles = transform.eulerAngles;
            foreach (var component in components.Skip(1))
            {
                var copy = component.Clone();
                copy.gameObject = go;
                go.components.Add(copy);
                map[component] = copy;
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(go.transform, map);
            }
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();

        /**** Points the references of a copy that lead into the copied objects at their copies ****/
        internal void Relink(Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object target && map.TryGetValue(target, out var copy))
                    {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform mParent;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// These are plain fields: eulerAngles is not affected by the parent here, where Unity's
        /// eulerAngles is the world rotation.
        /// </summary>
        public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// World position is just the sum of local positions up the parent chain, where Unity also
        /// applies each parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => mParent == null ? localPosition : mParent.position + localPosition;
            set => localPosition = mParent == null ? value : value - mParent.position;
        }

        /**** Setting the parent keeps the world position ****/
        public Transform parent
        {
            get => mParent;
            set
            {
                var world = position;
                mParent?.children.Remove(this);
                mParent = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// The angles are simply added here, where Unity composes the rotation in local space.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Debug.Log(message);
    }

    /**** The host's side: the player makes scenes live, steps the frames and loads the scenes ****/
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<(Object obj, float time)> doomed = new List<(Object, float)>();
        internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static string nextScene;
        static float fixedTime;
        public static Action<string> sceneLoader;
        public static bool quit;

        public static IEnumerable<GameObject> Objects => objects;

        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            doomed.Clear();
            invokes.Clear();
            PlayerPrefs.values.Clear();
            Time.time = fixedTime = 0;
            nextScene = null;
            quit = false;
        }

        /**** Makes an object and its children live: Awake now, Start before the first Update ****/
        public static void Live(GameObject go)
        {
            go.live = true;
            objects.Add(go);
            foreach (var component in go.components.ToList())
            {
                Wake(component);
            }
            foreach (var child in go.transform.children.ToList())
            {
                Live(child.gameObject);
            }
        }

        internal static void Wake(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
                Call(behaviour, "Awake");
            }
        }

        /**** One frame of 1/60 s: FixedUpdate once for each fixed step of 0.02 s that it reaches, none on some frames ****/
        public static void Step()
        {
            Time.deltaTime = 1f / 60;
            Time.time += Time.deltaTime;
            var now = behaviours.ToArray();
            foreach (var behaviour in now.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            var messages = new List<string>();
            for (; fixedTime + 0.02f <= Time.time; fixedTime += 0.02f)
            {
                messages.Add("FixedUpdate");
            }
            foreach (var message in messages.Append("Update").Append("LateUpdate"))
            {
                foreach (var behaviour in now.Where(b => b.started && Runs(b)))
                {
                    Call(behaviour, message);
                }
            }
            for (int i = 0; i < invokes.Count; i++)
            {
                if (invokes[i].time <= Time.time)
                {
                    var (behaviour, method, _) = invokes[i];
                    invokes.RemoveAt(i--);
                    if (behaviour)
                    {
                        Call(behaviour, method);
                    }
                }
            }
            Input.down.Clear();
            for (int i = 0; i < doomed.Count; i++)
            {
                if (doomed[i].time <= Time.time)
                {
                    var obj = doomed[i].obj;
                    doomed.RemoveAt(i--);
                    Kill(obj);
                }
            }
            if (nextScene != null)
            {
                foreach (var go in objects.Where(go => go.transform.parent == null && !go.keep).ToList())
                {
                    Kill(go);
                }
                var scene = nextScene;
                nextScene = null;
                sceneLoader(scene);
            }
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static void Kill(Object obj)
        {
            if (!obj)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                Drop(component);
                return;
            }
            var go = (GameObject)obj;
            go.transform.parent?.children.Remove(go.transform);
            foreach (Transform child in go.transform)
            {
                Kill(child.gameObject);
            }
            objects.Remove(go);
            foreach (var each in go.components)
            {
                each.destroyed = true;
                Drop(each);
            }
        }

        static void Drop(Component component)
        {
            if (component is MonoBehaviour behaviour && behaviours.Remove(behaviour))
            {
                Call(behaviour, "OnDestroy");
            }
        }

        /**** Calls a message by name, private or public; an exception is logged, as the engine does ****/
        internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
