// Stand-in for Unity's UnityEngine.Object: not the engine, only what this project calls.
// Instantiate copies a whole hierarchy with its scripts; references into the original point into the copy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Destroy here acts at once and only on GameObjects: a Component passed in is left in place,
    /// whereas Unity removes that component and defers all destruction to the end of the frame.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }
        internal virtual bool alive => !destroyed;

        public static implicit operator bool(Object o) => o is not null && o.alive;

        public override string ToString() => name;

        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            // Only public fields are carried over, and arrays of value types stay shared with the
            // original, whereas Unity also copies serialized private fields and gives the clone
            // its own arrays.
            foreach (var pair in map.Where(p => p.Key is Component && p.Key is not Transform).ToList())
            {
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                }
            }
            foreach (var script in map.Values.OfType<MonoBehaviour>())
            {
                Engine.Call(script, "Awake");
            }
            return (Object)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Instantiate(original);
            Transform t = (copy as GameObject)?.transform ?? (copy as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                g.transform.parent = null;
                foreach (Transform t in g.transform.Descendants())
                {
                    t.gameObject.destroyed = true;
                    Engine.objects.Remove(t.gameObject);
                }
            }
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => c is not Transform))
            {
                map[c] = copy.Attach(c.GetType());
            }
            foreach (Transform child in source.transform)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Array array && !array.GetType().GetElementType().IsValueType)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
        }
    }
}
