// Stand-in for the Unity engine: objects, components, the transform hierarchy, copies and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Gone => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Gone;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.destroys.Add((obj, Time.time + t)); }
        public static void DestroyObject(Object obj) => Destroy(obj);

        public static T Instantiate<T>(T original) where T : Object => Copy(original, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Copy(original, parent, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Copy(original, null, (position, rotation));

        // Copies the object with its children and its components' fields; references into the copied
        // hierarchy are pointed at the copy's own objects.
        static T Copy<T>(T original, Transform parent, (Vector3, Quaternion)? pose) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(map);
            copy.name = source.name + "(Clone)";
            // The copy is always made active here, unlike Unity, where a copy of an inactive
            // object stays inactive.
            copy.SetActive(true);
            if (parent != null) { copy.transform.parent = parent; copy.transform.localPosition = Vector3.zero; copy.transform.localRotation = Quaternion.identity; }
            if (pose.HasValue) { copy.transform.position = pose.Value.Item1; copy.transform.rotation = pose.Value.Item2; }
            foreach (Object o in map.Values.ToList())
                if (o is Component comp && !(comp is Transform)) Remap(comp, map);
            return (T)map[original];
        }

        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            for (Type t = comp.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(comp);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(comp, mapped);
                    else if (v is Object[] arr && arr.Any(e => e is Object && map.ContainsKey(e)))
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
                        f.SetValue(comp, copy);
                    }
                }
        }

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static void print(object message) => Debug.Log(message);
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// SetActive only sets the flag here, unlike Unity, which also calls OnEnable or OnDisable
        /// on the object's behaviours.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component gets no Awake or OnEnable call here, unlike Unity, which calls both as
            // soon as it is added; its first message is Start on the next frame.
            var c = new T();
            if (c is RectTransform rect) { ReplaceTransform(rect); return c; }
            Attach(c);
            return c;
        }

        void ReplaceTransform(RectTransform rect)
        {
            Transform old = transform;
            rect.gameObject = this;
            rect.localPosition = old.localPosition;
            rect.localRotation = old.localRotation;
            Transform parent = old.parent;
            old.SetParentRaw(null);
            rect.SetParentRaw(parent);
            foreach (Transform child in old.children.ToList()) child.SetParentRaw(rect);
            components[components.IndexOf(old)] = rect;
            transform = rect;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault(c => c as Component);
        public T GetComponentInChildren<T>() => Tree().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c as Component);
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found && found as Component) return found;
            return default;
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            map[this] = copy;
            if (transform is RectTransform rect)
                copy.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            map[transform] = copy.transform;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // Fields are copied by reference here, so a list held in a field is shared by the
                // original and the copy, unlike Unity, which gives the copy its own serialized
                // lists and arrays.
                var clone = (Component)c.ShallowCopy();
                clone.Cloned();
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in transform.children)
                child.gameObject.CopyTree(map).transform.SetParentRaw(copy.transform);
            return copy;
        }

        /// <summary>
        /// A name with slashes is matched whole here, unlike Unity, which reads it as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// Any tag is accepted here and an undefined one finds nothing, unlike Unity, which throws
        /// for a tag that is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Gone => destroyed || gameObject == null || gameObject.destroyed;
        internal virtual void Cloned() { }

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        internal void SetParentRaw(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get => parentTransform;
            set { Vector3 p = position; Quaternion r = rotation; SetParentRaw(value); position = p; rotation = r; }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Translate(Vector3 v) => position += rotation * v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 v) => rotation * v;
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        public bool isActiveAndEnabled => enabled && !Gone && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal override void Cloned() { started = false; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (co.Advance()) Engine.coroutines.Add(co);
            return co;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame = Engine.frame;

        // Runs up to the next yield; false once the routine has ended.
        internal bool Advance()
        {
            frame = Engine.frame;
            if (!routine.MoveNext()) return false;
            // Yielding anything other than WaitForSeconds, even another Coroutine, resumes on the
            // next frame here, unlike Unity, which waits for a yielded coroutine to finish.
            resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.All)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.All)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
