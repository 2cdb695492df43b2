// Stand-in for the copying behind Unity's Object.Instantiate and the serializer's defaults on
// AddComponent (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // Game types copy their public or [SerializeField] fields, stand-in types all their fields.
    // References into the copied hierarchy point at the copy; arrays, lists and [Serializable]
    // objects are copied deep; delegates and what the serializer cannot hold keep the copy's own
    // initialised value.
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_Engine = typeof(Object).Assembly;
        static readonly object s_Skip = new object();

        internal static Object Clone(Object original, Transform parent, bool atPose, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // An original that is neither a GameObject nor a Component fails this cast with an
            // InvalidCastException, unlike Unity, which also copies other objects such as a
            // ScriptableObject.
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> copied = new List<Component>();
            GameObject copy = CopyTree(src, map, copied);
            foreach (Component c in copied)
            {
                CopyFields(c, map[c], map);
                if (c is Behaviour b)
                {
                    ((Behaviour)map[c]).enabled = b.enabled;
                }
            }
            copy.name = src.name + "(Clone)";
            Transform t = copy.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
            }
            else
            {
                t.localPosition = atPose ? position : src.transform.position;
                t.localRotation = atPose ? rotation : src.transform.rotation;
            }
            if (!Engine.buildingAsset && (parent == null || !parent.gameObject.asset))
            {
                Engine.Adopt(copy);
                Engine.ActiveChanged(copy, false);
            }
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<Component> copied)
        {
            GameObject go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            go.SetActive(src.activeSelf);
            map[src] = go;
            foreach (Component c in src.components)
            {
                if (c is Transform t)
                {
                    Transform n = t.GetType() == typeof(Transform) ? go.transform : (Transform)go.AddComponent(t.GetType());
                    n.CopyPose(t);
                    map[c] = n;
                }
                else
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    go.Attach(n);
                    map[c] = n;
                    copied.Add(c);
                }
            }
            foreach (Transform child in src.transform.children)
            {
                CopyTree(child.gameObject, map, copied).transform.SetParent(go.transform, false);
            }
            return go;
        }

        static bool IsBase(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); !IsBase(t); t = t.BaseType)
            {
                bool all = t.Assembly == s_Engine;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (all || Serialized(f))
                    {
                        object v = Copy(f.GetValue(src), map, all);
                        if (v != s_Skip)
                        {
                            f.SetValue(dst, v);
                        }
                    }
                }
            }
        }

        static object Copy(object v, Dictionary<object, object> map, bool all)
        {
            // A null [Serializable] object stays null in the copy, whereas Unity's serializer,
            // which has no null for such objects, gives the field a new instance.
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            if (map.TryGetValue(v, out object done))
            {
                return done;
            }
            Type t = v.GetType();
            if (v is Object || v is Delegate)
            {
                return v is Object ? v : s_Skip;
            }
            if (v is Array a)
            {
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = Copy(a.GetValue(i), map, all);
                    if (e == s_Skip)
                    {
                        return s_Skip;
                    }
                    r.SetValue(e, i);
                }
                return map[v] = r;
            }
            if (v is IList list && t.IsGenericType)
            {
                IList r = (IList)Activator.CreateInstance(t);
                foreach (object e in list)
                {
                    object c = Copy(e, map, all);
                    if (c == s_Skip)
                    {
                        return s_Skip;
                    }
                    r.Add(c);
                }
                return map[v] = r;
            }
            if (all && v is IDictionary dict)
            {
                IDictionary r = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict)
                {
                    r[Copy(e.Key, map, all)] = Copy(e.Value, map, all);
                }
                return map[v] = r;
            }
            if (!t.FullName.StartsWith("System.") && (t.IsDefined(typeof(SerializableAttribute), false) || (all && t.Assembly == s_Engine)))
            {
                bool hasCtor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
                // The copy takes the value's runtime type, so a subclass stays a subclass, while
                // Unity's serializer, without SerializeReference, rebuilds the field's declared
                // type.
                object r = hasCtor ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                // The map gets the copy before its fields are filled, so an object reached twice
                // stays shared and a cycle ends; Unity's serializer writes such objects inline, so
                // two fields sharing one object get separate copies, and it stops nesting at a
                // fixed depth.
                map[v] = r;
                CopyFields(v, r, map);
                return r;
            }
            return s_Skip;
        }

        // Null serialized strings, arrays and lists of game types start empty, as the serializer leaves them.
        internal static void FillEmpty(Component c)
        {
            for (Type t = c.GetType(); t.Assembly != s_Engine; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    Type ft = f.FieldType;
                    if (!Serialized(f) || f.GetValue(c) != null)
                    {
                        continue;
                    }
                    if (ft == typeof(string))
                    {
                        f.SetValue(c, "");
                    }
                    else if (ft.IsArray)
                    {
                        f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(c, Activator.CreateInstance(ft));
                    }
                }
            }
        }
    }
}
