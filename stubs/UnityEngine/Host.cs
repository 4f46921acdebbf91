// Stand-in for the Unity engine: the frame loop and the scenes. A host registers its scene
// builders in build order, loads one with SceneManager.LoadScene and calls Frame once a frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<(GameObject obj, float due)> doomed = new List<(GameObject obj, float due)>();
        internal static string activeScene = "";
        static string pendingScene;
        static bool building;

        // A new run: every object goes, time starts again and PlayerPrefs are read from the file.
        public static void Reset()
        {
            foreach (GameObject o in GameObject.all)
            {
                o.destroyed = true;
            }
            GameObject.all.Clear();
            scenes.Clear();
            doomed.Clear();
            Physics2D.Reset();
            activeScene = "";
            pendingScene = null;
            Time.frameCount = 0;
            // No key held, nor in the frame before.
            Input.Hold();
            Input.Hold();
            Application.isPlaying = true;
            PlayerPrefs.Reload();
        }

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        // Keeps an object and its children out of the scene, as a prefab is.
        public static GameObject Prefab(GameObject obj)
        {
            obj.prefab = true;
            return obj;
        }

        // One frame with these keys held.
        public static void Frame(params KeyCode[] keys)
        {
            LoadPending();
            Input.Hold(keys);
            Time.frameCount++;
            AwakenAll();
            foreach (MonoBehaviour m in Behaviours())
            {
                if (!m.started && Live(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            // FixedUpdate and the physics step run exactly once per frame here, unlike Unity,
            // where they run zero or more times by the fixed timestep.
            Update("FixedUpdate");
            Physics2D.Step();
            Update("Update");
            foreach (MonoBehaviour m in Behaviours())
            {
                foreach (Routine r in m.routines.ToArray())
                {
                    if (m.routines.Contains(r) && r.frame < Time.frameCount && Time.time >= r.due - 1e-4f)
                    {
                        m.Step(r);
                    }
                }
            }
            Update("LateUpdate");
            foreach (var d in doomed.ToArray())
            {
                if (Time.time >= d.due - 1e-4f)
                {
                    doomed.Remove(d);
                    Remove(d.obj);
                }
            }
            LoadPending();
        }

        internal static void Load(string name)
        {
            if (scenes.Exists(s => s.name == name))
            {
                pendingScene = name;
            }
            else
            {
                Console.WriteLine("Scene '" + name + "' couldn't be loaded because it is not in the build");
            }
        }

        internal static void Load(int index)
        {
            Load(index >= 0 && index < scenes.Count ? scenes[index].name : "#" + index);
        }

        // Unloads every object not kept, then builds the scene; Awake follows the building.
        static void LoadPending()
        {
            if (pendingScene == null)
            {
                return;
            }
            activeScene = pendingScene;
            pendingScene = null;
            foreach (GameObject o in GameObject.all.ToArray())
            {
                if (o.inScene && !o.root.kept)
                {
                    Remove(o);
                }
            }
            building = true;
            scenes.Find(s => s.name == activeScene).build();
            building = false;
            AwakenAll();
        }

        // Awaken walks each hierarchy, so it starts from the roots only.
        static void AwakenAll()
        {
            foreach (GameObject o in GameObject.all.ToArray())
            {
                if (o.transform.parent == null)
                {
                    Awaken(o);
                }
            }
        }

        /// <summary>
        /// Unity calls OnDestroy on each object destroyed or unloaded; this stub calls no
        /// OnDestroy.
        /// </summary>
        static void Remove(GameObject obj)
        {
            foreach (GameObject o in obj.Hierarchy())
            {
                o.destroyed = true;
                GameObject.all.Remove(o);
            }
            obj.transform.parent?.children.Remove(obj.transform);
        }

        // Awake for each component of an active object that hasn't had it.
        internal static void Awaken(GameObject obj)
        {
            if (building || !obj.inScene)
            {
                return;
            }
            foreach (GameObject o in obj.Hierarchy())
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (c is MonoBehaviour m && !m.awoken && o.activeInHierarchy)
                    {
                        m.awoken = true;
                        Call(m, "Awake");
                    }
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject o in GameObject.all)
            {
                if (o.inScene)
                {
                    foreach (Component c in o.components)
                    {
                        if (c is MonoBehaviour m)
                        {
                            list.Add(m);
                        }
                    }
                }
            }
            return list;
        }

        static bool Live(MonoBehaviour m)
        {
            return m && m.enabled && m.gameObject.activeInHierarchy;
        }

        static void Update(string method)
        {
            foreach (MonoBehaviour m in Behaviours())
            {
                if (m.started && Live(m))
                {
                    Call(m, method);
                }
            }
        }

        // A message goes to every MonoBehaviour of an active object, enabled or not.
        internal static void Send(GameObject obj, string method, object arg)
        {
            if (obj && obj.activeInHierarchy)
            {
                foreach (Component c in obj.components.ToArray())
                {
                    if (c is MonoBehaviour m)
                    {
                        Call(m, method, arg);
                    }
                }
            }
        }

        static void Call(MonoBehaviour m, string method, object arg = null)
        {
            Type type = m.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, method)] = info;
            }
            try
            {
                info?.Invoke(m, info.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // An exception is printed and the frame goes on.
        internal static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.activeScene };
        }

        // Carried out at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Host.Load(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.Load(sceneBuildIndex);
        }
    }
}
