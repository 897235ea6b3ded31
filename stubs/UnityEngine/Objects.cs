// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform, with Unity's null semantics for destroyed objects
// and Instantiate cloning an object tree as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original);
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original);
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj)
                PlayerLoop.toDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            PlayerLoop.DestroyNow(obj);
        }

        /// <summary>
        /// Empty in this stub, since it has no scenes; Unity moves the object to a scene of its own
        /// so that it outlives later scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched in this stub, so asking for GameObject gives an empty
            // array; Unity then returns the active GameObjects.
            return PlayerLoop.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        Transform ownTransform;

        /// <summary>
        /// Any string is taken as a tag in this stub; Unity throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            ownTransform = (Transform)AddRaw(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            PlayerLoop.objects.Add(this);
            foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                PlayerLoop.Activate(this, !was);
        }

        internal Component AddRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
                PlayerLoop.behaviours.Add(mb);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = AddRaw(type);
            if (c is MonoBehaviour mb)
                PlayerLoop.Wake(mb);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method of that name on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                PlayerLoop.Call(mb, methodName, value);
        }

        /// <summary>The first active object of that name, or of that path of names.</summary>
        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && (g.name == name || PlayerLoop.PathOf(g) == name));
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                if (this is MonoBehaviour mb)
                    PlayerLoop.Refresh(mb);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            PlayerLoop.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in PlayerLoop.coroutines.Where(c => c.owner == this))
                c.done = true;
        }

        /// <summary>Calls the method of that name after the delay, in game time.</summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, at = Time.time + time });
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal float waitUntil;
        internal int waitFrame;
        internal Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get { return Time.frameCount >= waitFrame && Time.time >= waitUntil && (waitFor == null || waitFor.done); }
        }

        internal void Step()
        {
            while (!done)
            {
                bool more;
                try
                {
                    more = stack.Peek().MoveNext();
                }
                catch (Exception e)
                {
                    PlayerLoop.Report(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                object y = stack.Peek().Current;
                waitFor = null;
                waitUntil = 0;
                waitFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w)
                    waitUntil = Time.time + w.seconds;
                else if (y is Coroutine c)
                    waitFor = c;
                else if (y is IEnumerator e)
                {
                    stack.Push(e);
                    continue;
                }
                return;
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        Vector3 euler;
        Vector3 scale = Vector3.one;

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return euler; }
            set { euler = value; }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(euler); }
            set { euler = value.eulerAngles; }
        }

        public Vector3 eulerAngles
        {
            // Euler angles are added up the chain in this stub; Unity multiplies rotations, and
            // the two agree only when every turn is about one axis.
            get { return parentTransform == null ? euler : parentTransform.eulerAngles + euler; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { euler = value.eulerAngles - (parentTransform == null ? Vector3.zero : parentTransform.eulerAngles); }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
        }

        /// <summary>World position: the parent's position plus the local position in the parent's scale.</summary>
        public Vector3 position
        {
            // The parent's rotation is left out in this stub, so a child of a turned parent is
            // placed as if that parent were unturned; Unity rotates the local position by it.
            get { return parentTransform == null ? local : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, local); }
            set { local = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale); }
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale, worldEuler = eulerAngles;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null)
                p.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                scale = p == null ? worldScale : Divide(worldScale, p.lossyScale);
                euler = worldEuler - (p == null ? Vector3.zero : p.eulerAngles);
            }
            if (was != gameObject.activeInHierarchy)
                PlayerLoop.Activate(gameObject, !was);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            // The move is always along the world axes in this stub, whatever relativeTo says;
            // Unity's default, Space.Self, moves along the object's own turned axes.
            position += translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            // The angles are added to the local Euler angles in this stub, and relativeTo is
            // ignored; Unity turns about the local or world axes, as relativeTo says.
            euler += new Vector3(xAngle, yAngle, zAngle);
        }

        internal void CopyFrom(Transform other)
        {
            local = other.local;
            euler = other.euler;
            scale = other.scale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            // This is simply the local x and y in this stub, with no anchors or pivot; in Unity it
            // is the pivot's offset from the anchors' reference point.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
