// Stand-in for the Unity engine's player loop, which the host and the tests drive: the lifecycle messages
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy, found by name), coroutines, Invoke, deferred Destroy
// and Instantiate that clones a hierarchy with its serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Exceptions that game code threw inside the loop; Unity logs them and goes on, so does this.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        /// <summary>Every live behaviour, in creation order.</summary>
        public static IEnumerable<Behaviour> all
        {
            get { return behaviours.FindAll(b => !b.destroyed); }
        }

        public static void RunFrame(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            RunStarts();
            // Only Update is sent each frame; Unity also sends FixedUpdate and LateUpdate, which
            // this loop never calls.
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.started && IsRunning(b))
                    SendMessage(b, "Update");
            }
            RunCoroutines();
            RunInvokes();
            ProcessDestroys();
            Input.EndFrame();
        }

        /// <summary>Destroys every object and forgets all loop state, so that a new scene starts clean.</summary>
        public static void Clear()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                Transform root = b.transform;
                while (root.parent != null)
                    root = root.parent;
                Destroy(root.gameObject);
            }
            ProcessDestroys();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            exceptions.Clear();
            Time.Reset();
            Input.EndFrame();
        }

        static bool IsRunning(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (!b.started && b.awoken && IsRunning(b))
                    {
                        b.started = true;
                        any = true;
                        SendMessage(b, "Start");
                    }
                }
            }
        }

        #region Lifecycle

        internal static void Wake(Behaviour b)
        {
            if (!behaviours.Contains(b))
                behaviours.Add(b);
            if (!b.awoken)
            {
                b.awoken = true;
                SendMessage(b, "Awake");
            }
            if (IsRunning(b) && !b.live)
            {
                b.live = true;
                SendMessage(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b.live)
            {
                b.live = false;
                SendMessage(b, "OnDisable");
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && !b.destroyed && go.activeInHierarchy)
                    Wake(b);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeInHierarchy)
                    Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b)
                {
                    Disable(b);
                    StopAll(b);
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                    Deactivate(child.gameObject);
            }
        }

        static void StopAll(Behaviour b)
        {
            if (b is MonoBehaviour mb)
                StopCoroutines(mb, null);
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed)
                return;
            // A ScriptableObject is marked destroyed at once and gets no OnDestroy, while Unity
            // defers every Destroy until after the current frame's update and sends OnDestroy to
            // it.
            if (obj is ScriptableObject)
                obj.destroyed = true;
            else if (!pendingDestroy.Contains(obj))
                pendingDestroy.Add(obj);
        }

        static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (obj.destroyed)
                    continue;

                if (obj is GameObject go)
                {
                    if (go.activeInHierarchy)
                        Deactivate(go);
                    DestroyTree(go);
                    go.transform.DetachFromParent();
                }
                else if (obj is Component c && !(c is Transform))
                {
                    DestroyComponent(c);
                    c.gameObject.components.Remove(c);
                }
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                DestroyComponent(c);
            foreach (Transform child in go.transform)
                DestroyTree(child.gameObject);
            go.transform.destroyed = true;
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.awoken)
            {
                Disable(b);
                StopAll(b);
                SendMessage(b, "OnDestroy");
            }
            if (c is MonoBehaviour mb)
                CancelInvoke(mb);
            c.destroyed = true;
        }

        #endregion

        #region Messages

        internal static void SendMessage(Behaviour b, string message)
        {
            CallByName(b, message, null);
        }

        internal static object CallByName(object target, string name, object argument)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            if (method == null)
                return null;
            try
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { argument };
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;

            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = Array.Find(t.GetMethods(MEMBERS), m => m.Name == name && m.GetParameters().Length <= 1);
            methods[(type, name)] = found;
            return found;
        }

        static void Report(Exception e)
        {
            exceptions.Add(e);
            Debug.LogError(e.ToString());
        }

        #endregion

        #region Coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }

            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner == owner && (methodName == null || co.methodName == methodName))
                {
                    co.finished = true;
                    coroutines.Remove(co);
                }
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.finished && IsReady(co))
                    Step(co);
            }
        }

        static bool IsReady(Coroutine co)
        {
            // A yielded WWW or nested IEnumerator waits just one frame here, whereas Unity waits
            // until the download or the nested routine ends.
            if (co.waitFor is Coroutine other)
                return other.finished;
            return Time.frameCount >= co.resumeFrame && Time.time >= co.resumeTime
                && Time.realtimeSinceStartup >= co.resumeRealtime;
        }

        static void Step(Coroutine co)
        {
            bool running;
            try
            {
                running = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                running = false;
            }

            if (!running || co.finished)
            {
                co.finished = true;
                coroutines.Remove(co);
                return;
            }

            object current = co.routine.Current;
            co.waitFor = current;
            co.resumeFrame = Time.frameCount + 1;
            co.resumeTime = current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            co.resumeRealtime = current is WaitForSecondsRealtime real ? Time.realtimeSinceStartup + real.seconds : 0;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add((owner, method, Time.time + time));
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner));
        }

        static void RunInvokes()
        {
            foreach (var call in invokes.ToArray())
            {
                if (Time.time >= call.time && invokes.Remove(call))
                    CallByName(call.owner, call.method, null);
            }
        }

        #endregion

        #region Instantiate

        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is ScriptableObject)
                return (T)CloneScriptableObject(original);

            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, parent, map);
            clone.name = source.name + "(Clone)";

            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, pair.Value, from.GetType(), map);
            }

            if (source.activeSelf)
                clone.SetActive(true);
            return (T)map[original];
        }

        static Object CloneScriptableObject(Object original)
        {
            Object clone = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, clone, original.GetType(), new Dictionary<Object, Object>());
            clone.name = original.name + "(Clone)";
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name);
            clone.activeSelf = map.Count > 0 && source.activeSelf;
            clone.transform.SetParentRaw(parent);
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            map[source] = clone;
            map[source.transform] = clone.transform;

            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                if (copy is Behaviour b && c is Behaviour cb)
                    b.enabled = cb.enabled;
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
                CloneTree(child.gameObject, clone.transform, map);
            return clone;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(MEMBERS))
                {
                    if (IsSerialized(field))
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        static bool IsSerialized(FieldInfo field)
        {
            if (field.IsInitOnly || (field.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(field.FieldType))
                return false;
            if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
                return false;
            return IsSerializable(field.FieldType);
        }

        static bool IsSerializable(Type type)
        {
            // Nested arrays and lists pass this check, though Unity does not serialize them.
            if (type.IsArray)
                return IsSerializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializable(type.GetGenericArguments()[0]);
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.Attributes & TypeAttributes.Serializable) != 0;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
                return null;
            if (value is Object obj)
                return map.TryGetValue(obj, out Object clone) ? clone : obj;

            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string)
                return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                    copy.Add(CopyValue(item, map));
                return copy;
            }

            object result = Activator.CreateInstance(type, true);
            CopyFields(value, result, type, map);
            return result;
        }

        #endregion
    }
}
