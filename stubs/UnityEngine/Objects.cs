// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): not the engine, only the members that src/ and its host
// call, enough for the game's scripts to run on Engine's frames.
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

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
                return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Destruction happens at once in this stub, with OnDestroy called on the spot. Unity
        /// delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                foreach (GameObject part in go.Tree().ToList())
                {
                    part.components.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Call(b, "OnDestroy"));
                    part.destroyed = true;
                    part.components.ForEach(c => c.destroyed = true);
                    Engine.objects.Remove(part);
                }
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>
        /// Copies the object with its children and its components' field values; references into
        /// the copied hierarchy are pointed at the copy, as Unity does.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied in this stub, because a component as original gives
            // a null reference here. Unity instead copies the component's whole object and returns
            // the matching component.
            var map = new Dictionary<Object, Object>();
            GameObject copy = (original as GameObject).Copy(map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (MonoBehaviour b in copy.InTree<MonoBehaviour>())
                Engine.Added(b);
            return copy as T;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // This stub keeps the root of whatever it is given. Unity keeps only root objects, or
            // components on them, and warns otherwise.
            go.transform.root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>
        /// Any string is taken as a tag here. Unity throws for a tag that is not defined, and
        /// FindGameObjectsWithTag does the same.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // Awake runs here even on an inactive object. Unity waits until the object is first
            // active.
            if (c is MonoBehaviour b)
                Engine.Added(b);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only OnEnable is modelled here, so deactivating calls no OnDisable, which Unity would
        /// call.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                foreach (MonoBehaviour b in InTree<MonoBehaviour>().ToList())
                    if (Engine.Runs(b))
                        Engine.Call(b, "OnEnable");
        }

        /// <summary>Calls the named method, with the argument, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A name with no receiver passes silently here. Unity's default logs an error.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        }

        internal IEnumerable<T> InTree<T>()
        {
            return Tree().SelectMany(g => g.components.OfType<T>());
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPos = transform.localPos;
            copy.transform.localRot = transform.localRot;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component k = c.Clone();
                k.gameObject = copy;
                if (k is Behaviour b)
                    b.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in transform.children)
            {
                Transform t = child.gameObject.Copy(map).transform;
                t.parentT = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Inactive children are included here. Unity leaves them out unless asked to include
        /// inactive ones.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.InTree<T>().ToArray();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        internal bool started;
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                // Disabling calls no OnDisable here, unlike Unity.
                bool was = on;
                on = value;
                if (value && !was && gameObject.activeInHierarchy)
                    Engine.Call(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Run(this, (IEnumerator)Engine.Call(this, methodName));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invocations.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.now + time });
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invocations.Any(i => i.owner == this && i.method == methodName);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invocations.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// Keeps its position and rotation relative to its parent, as Unity does, so children move
    /// with it; scale is not modelled.
    /// </summary>
    public class Transform : Component
    {
        internal System.Numerics.Vector3 localPos;
        internal System.Numerics.Quaternion localRot = System.Numerics.Quaternion.Identity;
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        System.Numerics.Quaternion World
        {
            get { return parentT == null ? localRot : parentT.World * localRot; }
        }

        public Vector3 position
        {
            get { return parentT == null ? new Vector3(localPos) : parentT.position + parentT.rotation * new Vector3(localPos); }
            set { localPos = parentT == null ? value.N : System.Numerics.Vector3.Transform((value - parentT.position).N, System.Numerics.Quaternion.Inverse(parentT.World)); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion(World); }
            set { localRot = parentT == null ? value.q : System.Numerics.Quaternion.Inverse(parentT.World) * value.q; }
        }

        public Quaternion localRotation
        {
            get { return new Quaternion(localRot); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentT == null ? this : parentT.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            // Only a direct child's name matches here. Unity also accepts a path such as a/b.
            return children.FirstOrDefault(c => c.name == name);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.Self)
                localRot = localRot * Quaternion.Euler(eulers).q;
            else
                rotation = Quaternion.Euler(eulers) * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = (worldPosition - position).normalized;
            eulerAngles = new Vector3(-(float)Math.Asin(d.y) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        // Keeps the world position and rotation, as setting parent does in Unity.
        internal void SetParent(Transform value)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentT?.children.Remove(this);
            parentT = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }
}
