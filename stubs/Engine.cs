// Stand-in for the Unity engine's runtime: objects, components, messages, frames, coroutines,
// destroys and scene loads, just enough to run the scripts of src/ without Unity. Nothing is
// rendered and there is no physics: the host passes contacts in with Message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject target, double due)> doomed = new List<(GameObject, double)>();
        static int requested = -1;
        internal static int loaded = -1;
        public static bool quit;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string name;
            public double due;
        }

        /// <summary>
        /// Adds a scene to the build list; its index is the order of registration.
        /// </summary>
        public static void Register(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary>
        /// Removes every object, the scenes, the stored prefs and the time scale, for a fresh start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
                Kill(g);
            scenes.Clear();
            doomed.Clear();
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1;
            requested = -1;
            quit = false;
        }

        public static void Load(string name)
        {
            Request(name);
            Load(requested);
        }

        internal static void Request(string name)
        {
            requested = scenes.FindIndex(s => s.name == name);
            if (requested < 0)
                Console.WriteLine("Scene '" + name + "' is not in the build");
        }

        internal static void Request(int index)
        {
            requested = index;
        }

        static void Load(int index)
        {
            requested = -1;
            Console.WriteLine("Loading scene " + scenes[index].name);
            foreach (GameObject g in objects.Where(g => !g.kept).ToList())
                Kill(g);
            loaded = index;
            scenes[index].build();
        }

        /// <summary>
        /// Runs as many 0.02 s frames as fit in seconds, stopping early when the game quits.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02); i > 0 && !quit; i--)
                Frame();
        }

        public static void Frame()
        {
            Each(b =>
            {
                if (!b.started)
                {
                    b.started = true;
                    Message(b, "Start", null);
                }
            });
            if (Time.timeScale != 0)
                Each(b => Message(b, "FixedUpdate", null));
            Each(b => Message(b, "Update", null));
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && Time.now >= r.due - 1e-6)
                    Step(r);
            foreach (var d in doomed.ToList())
                if (Time.now >= d.due - 1e-6)
                {
                    doomed.Remove(d);
                    Kill(d.target);
                }
            if (requested >= 0)
                Load(requested);
            Time.now += 0.02 * Time.timeScale;
        }

        static void Each(Action<MonoBehaviour> call)
        {
            foreach (MonoBehaviour b in Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (b.gameObject.activeSelf && !b.destroyed)
                    call(b);
        }

        /// <summary>
        /// The active objects of the loaded scene and those kept through loads.
        /// </summary>
        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => g.activeSelf);
        }

        /// <summary>
        /// Any object of the scene by name, active or not.
        /// </summary>
        public static GameObject Named(string name)
        {
            return objects.FirstOrDefault(g => g.name == name);
        }

        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            prefab.prefab = true;
            return prefab;
        }

        /// <summary>
        /// Calls the method so named on every MonoBehaviour of the object, public or private, with
        /// arg where it takes one. Returns whether any had it.
        /// </summary>
        public static bool Message(GameObject target, string method, object arg)
        {
            bool found = false;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                found |= Message(b, method, arg);
            return found;
        }

        static bool Message(MonoBehaviour b, string method, object arg)
        {
            MethodInfo m = Method(b, method);
            if (m == null)
                return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        /// <summary>
        /// The script's method so named, public or private, or null.
        /// </summary>
        internal static MethodInfo Method(MonoBehaviour b, string method)
        {
            return b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal static void Awake(GameObject g, IEnumerable<Component> added)
        {
            if (!g.prefab)
                foreach (MonoBehaviour b in added.OfType<MonoBehaviour>().ToList())
                    Message(b, "Awake", null);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                Component k = (Component)c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour b)
                    b.started = false;
                copy.components.Add(k);
            }
            Awake(copy, copy.components);
            return copy;
        }

        internal static void Destroy(GameObject target, float seconds)
        {
            if (seconds > 0)
                doomed.Add((target, Time.now + seconds));
            else
                Kill(target);
        }

        /// <summary>
        /// Removes the object, its children, their components and their coroutines.
        /// </summary>
        static void Kill(GameObject g)
        {
            if (g.destroyed)
                return;
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            objects.Remove(g);
            routines.RemoveAll(r => r.owner.gameObject == g);
            foreach (GameObject child in objects.Where(o => o.transform.parent == g.transform).ToList())
                Kill(child);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name = null)
        {
            Routine r = new Routine { owner = owner, routine = routine, name = name };
            routines.Add(r);
            Step(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            routines.RemoveAll(r => r.owner == owner && (routine == null || r.routine == routine));
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds puts it off in scaled time.
        /// </summary>
        static void Step(Routine r)
        {
            if (!r.routine.MoveNext())
                routines.Remove(r);
            else
                r.due = Time.now + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }
}
