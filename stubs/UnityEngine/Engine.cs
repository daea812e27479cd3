// A plain stand-in for the Unity engine: the player loop and scene loading, driven by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host side: the objects of the scene and one frame of the player loop.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<Object> doomed = new HashSet<Object>();
        internal static bool loading;
        public static List<string> errors = new List<string>();
        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>Forgets every object, scene and setting, as a new start of the program.</summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            errors.Clear();
            SceneManager.scenes.Clear();
            SceneManager.pending = SceneManager.active = -1;
            Time.timeScale = 1;
            Input.held.Clear();
            Input.before.Clear();
            Input.touches.Clear();
            Physics.touching.Clear();
            AudioSource.heard.Clear();
            Cursor.lockState = CursorLockMode.None;
            Application.quit = false;
        }

        /// <summary>One frame: a pending scene load, Start, FixedUpdate and the physics step (not while
        /// time stands still), Update, the agents' moves, then what was destroyed goes.</summary>
        public static void Frame()
        {
            SceneManager.LoadPending();
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            foreach (var b in Scripts().Where(b => !b.started))
                if (b.Live) { b.started = true; b.Call("Start"); }
            if (Time.timeScale > 0)
            {
                foreach (var b in Scripts()) if (b.started && b.Live) b.Call("FixedUpdate");
                Physics.Step();
            }
            foreach (var b in Scripts()) if (b.started && b.Live) b.Call("Update");
            foreach (var a in All<NavMeshAgent>()) if (a.Live) a.Step();
            foreach (var o in doomed.ToList()) Remove(o);
            doomed.Clear();
            Input.before = new HashSet<KeyCode>(Input.held);
        }

        /// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var g in root.Tree()) { objects.Remove(g); g.prefab = true; }
            return root;
        }

        static List<MonoBehaviour> Scripts() => All<MonoBehaviour>();

        /// <summary>Every component of type T in the scene, active or not.</summary>
        internal static List<T> All<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();

        internal static void Enable(Behaviour b)
        {
            if (!loading && b is MonoBehaviour m) m.Call("OnEnable");
        }

        internal static void EnableAll(IEnumerable<GameObject> gs)
        {
            foreach (var b in gs.SelectMany(g => g.components).OfType<Behaviour>().ToList()) if (b.Live) Enable(b);
        }

        /// <summary>Destroys a game object with its children and components.</summary>
        internal static void Remove(Object o)
        {
            var g = (GameObject)o;
            foreach (var x in g.Tree().ToList())
            {
                x.destroyed = true;
                objects.Remove(x);
                x.components.ForEach(c => c.destroyed = true);
            }
            g.transform.parent = null;
        }

        /// <summary>Copies an object with its children and components into the scene. Fields that point
        /// inside the original point inside the copy.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject Copy(GameObject g, Transform parent)
            {
                var c = new GameObject(g.name) { tag = g.tag, active = g.active };
                c.components.Clear();
                map[g] = c;
                foreach (var k in g.components)
                {
                    var copy = k.Copy();
                    c.Attach(copy);
                    map[k] = copy;
                }
                c.transform.parent = parent;
                foreach (var child in g.transform.children) Copy(child.gameObject, c.transform);
                return c;
            }
            var root = Copy(original, null);
            root.name = original.name + "(Clone)";
            foreach (var k in map.Values.OfType<Component>())
                for (var t = k.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                                                 | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(k);
                        if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(k, n);
                        else if (v is Object[] a && a.Any(x => x != null && map.ContainsKey(x)))
                        {
                            var b = (Object[])a.Clone();
                            for (int i = 0; i < b.Length; i++) if (b[i] != null && map.TryGetValue(b[i], out var m)) b[i] = m;
                            f.SetValue(k, b);
                        }
                    }
            if (!loading) EnableAll(root.Tree());
            return root;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int active = -1, pending = -1;

        /// <summary>Host side: adds a scene to the build, under the next build index.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = active < 0 ? null : scenes[active].name };
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pending = scenes.FindIndex(s => s.name == sceneName);

        internal static void LoadPending()
        {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            foreach (var g in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Engine.Remove(g);
            Engine.loading = true;
            scenes[active].build();
            Engine.loading = false;
            Engine.EnableAll(Engine.objects.Where(g => !g.kept));
        }
    }
}
