// Stand-in for the Unity engine: the scene's objects and the frame loop. Each frame runs Start
// once for new scripts, then FixedUpdate and the physics step, Update, coroutines and OnGUI, then
// removes destroyed objects and loads a scene that was asked for. A script's exception is printed
// to standard error and the loop goes on, as Unity's console does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        internal static string pendingScene;

        public static string scene;
        public static bool quit;
        // The host's part: builds a scene by name, and hears of each scene built.
        public static Action<string> buildScene;
        public static event Action<string> loaded;

        // Keeps an object out of the scene, as a prefab that Instantiate copies.
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject o in go.Tree()) { objects.Remove(o); o.isAsset = true; }
            return go;
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            Physics.Reset();
            GUI.lastFrame = new List<GUI.Control>();
            pendingScene = null;
            scene = name;
            buildScene?.Invoke(name);
            loaded?.Invoke(name);
        }

        internal static IEnumerable<T> Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();

        static IEnumerable<T> GetComponents<T>(this GameObject o) => o.components.OfType<T>();

        public static void Frame()
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            var running = Active<MonoBehaviour>().Where(b => b.started).ToList();
            foreach (MonoBehaviour b in running) Call(b, "FixedUpdate");
            Physics.Step(Time.deltaTime);
            foreach (MonoBehaviour b in running) if (b.go.activeInHierarchy) Call(b, "Update");
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.destroyed || co.owner.go.destroyed || !co.owner.go.activeInHierarchy) coroutines.Remove(co);
                else if (time + 1e-6 >= co.resumeAt && !Step(co)) coroutines.Remove(co);
            }
            GUI.BeginFrame();
            foreach (MonoBehaviour b in running) if (b.go.activeInHierarchy) Call(b, "OnGUI");
            GUI.EndFrame();
            foreach (GameObject go in toDestroy.ToList())
            {
                foreach (GameObject o in go.Tree().ToList())
                {
                    o.destroyed = true;
                    foreach (Component c in o.components) c.destroyed = true;
                    objects.Remove(o);
                }
                go.transform.Attach(null);
            }
            toDestroy.Clear();
            if (pendingScene != null) LoadScene(pendingScene);
            time += Time.deltaTime;
        }

        // Runs a coroutine to its next yield; false once it has ended.
        internal static bool Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) return false;
                co.resumeAt = time + (co.routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
                return true;
            }
            catch (Exception e) { Report(e); return false; }
        }

        internal static void Send(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>().ToList()) Call(b, message, arg);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
                methods[(b.GetType(), name)] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (m == null) return;
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
        }
    }
}
