// Stand-in for the Unity engine (the engine itself is not here): objects, game objects and
// components, with the engine's messages sent by reflection as Unity does.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Unity's Instantiate also takes a component, clones its whole game object and returns
            // the copied component; this stub casts the original to GameObject, so passing a
            // component throws InvalidCastException here.
            return (T)(Object)Host.Copy((GameObject)(Object)original, null, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Host.Copy((GameObject)(Object)original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj)
                Host.doomed.Add((obj, Host.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Component component = target as Component;
            (component ? component.gameObject : (GameObject)target).keep = true;
        }

        internal virtual Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == active)
                return;
            if (!value)
            {
                MonoBehaviour[] wasActive = transform.GetComponentsInChildren<MonoBehaviour>();
                active = false;
                foreach (MonoBehaviour mb in wasActive)
                    if (mb.awoken && mb.enabled)
                        Host.Call(mb, "OnDisable");
                return;
            }
            active = true;
            foreach (MonoBehaviour mb in transform.GetComponentsInChildren<MonoBehaviour>())
            {
                if (!mb.awoken)
                    Host.Awaken(mb);
                else if (mb.enabled)
                    Host.Call(mb, "OnEnable");
            }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
                Host.Awaken(mb);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
        }

        public void SendMessage(string methodName)
        {
            Send(methodName, new object[0]);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, new[] { value });
        }

        void Send(string methodName, object[] args)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Host.Call(c, methodName, args);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal override void Kill()
        {
            if (destroyed)
                return;
            base.Kill();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Kill();
            foreach (Component c in components)
                c.destroyed = true;
            transform.Attach(null);
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(gameObject, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found) where T : Component
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
                if (c is T t)
                    found.Add(t);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, found);
        }

        internal override void Kill()
        {
            base.Kill();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled is a plain field write here, so no OnEnable or OnDisable is sent, unlike
        /// Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Host.Invocation> invokes = new List<Host.Invocation>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Host.Invocation { method = methodName, due = Host.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Routine r = new Host.Routine { owner = this, steps = routine };
            Host.routines.Add(r);
            Host.Advance(r);
        }

        public void StopAllCoroutines()
        {
            Host.routines.RemoveAll(r => r.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Object Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.started = false;
            copy.invokes = new List<Host.Invocation>();
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// World position here is the parent's position plus localPosition; Unity also applies the
        /// parents' rotation and scale, so the two differ under a rotated or scaled parent.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// rotation is just localRotation in this stub, whereas Unity's rotation is the world
        /// rotation combined with every parent's.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Attach(newParent);
            position = world;
        }

        internal void Attach(Transform newParent)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
