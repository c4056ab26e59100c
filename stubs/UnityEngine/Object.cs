// Stand-in for the Unity engine (Object, GameObject, Component, Behaviour, MonoBehaviour): not the engine,
// only the members the game's scripts call, and what the example needs to play the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool detruit;
        public virtual string name { get; set; }
        internal virtual bool Vivant => !detruit;

        public static bool operator ==(Object a, Object b)
        {
            bool aNul = (object)a == null || !a.Vivant, bNul = (object)b == null || !b.Vivant;
            return aNul || bNul ? aNul && bNul : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copie = source.Copier(null, copies);
            copie.name = source.name + "(Clone)";
            copie.transform.localPosition = position;
            copie.transform.localRotation = rotation;
            foreach (var c in copies.Values.OfType<MonoBehaviour>()) Relier(c, copies);
            return copies[original];
        }

        // References that point inside the copied tree are pointed into the copy.
        static void Relier(Component c, Dictionary<Object, Object> copies)
        {
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    // Only fields holding an Object or an Object array are pointed into the copy;
                    // a List or other collection still refers to the original tree, unlike Unity,
                    // which remaps references inside serialized lists too.
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out var copie)) f.SetValue(c, copie);
                    else if (f.GetValue(c) is Object[] tableau)
                    {
                        var nouveau = (Object[])tableau.Clone();
                        for (int i = 0; i < nouveau.Length; i++)
                            if ((object)nouveau[i] != null && copies.TryGetValue(nouveau[i], out var element)) nouveau[i] = element;
                        f.SetValue(c, nouveau);
                    }
                }
        }

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            // Only a GameObject is queued; destroying a component does nothing in this stub,
            // unlike Unity, which removes that component.
            if (obj is GameObject g && g) PlayerLoop.destructions.Add((Time.time + t, g));
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            PlayerLoop.objets.Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.composants.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> composants = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objets.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent_ == null || transform.parent_.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            composants.Add(c);
            return c;
        }
        public T GetComponent<T>() => composants.OfType<T>().FirstOrDefault();
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.objets.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>
        /// A message no script can take is dropped silently here, unlike Unity, which by default
        /// logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var m in composants.OfType<MonoBehaviour>().ToList()) PlayerLoop.Appeler(m, methodName, value);
        }

        internal GameObject Copier(Transform parent, Dictionary<Object, Object> copies)
        {
            var copie = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            copies[this] = copie;
            copies[transform] = copie.transform;
            copie.transform.SetParent(parent, false);
            copie.transform.localPosition = transform.localPosition;
            copie.transform.localRotation = transform.localRotation;
            copie.transform.localScale = transform.localScale;
            foreach (var c in composants.Skip(1))
            {
                var k = (Component)c.Copie();
                k.gameObject = copie;
                if (k is MonoBehaviour m) m.demarre = false;
                copie.composants.Add(k);
                copies[c] = k;
            }
            foreach (var enfant in transform.enfants.ToList()) enfant.gameObject.Copier(copie.transform, copies);
            return copie;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Vivant => gameObject.Vivant;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal object Copie() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool demarre;
        public void Invoke(string methodName, float time) => PlayerLoop.invocations.Add((Time.time + time, this, methodName));
    }
}
