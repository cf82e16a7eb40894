// Stand-in for the Unity player loop and scene loading (Engine, SceneManager, Application, AsyncOperation,
// WaitForSeconds): a host calls Engine.Frame; scenes are made by the host's builders in SceneManager.scenes. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Task
        {
            public Object owner;
            public int frame;
            public float at;
            public Action run;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Task> tasks = new List<Task>();
        static int frame;
        static float clock;
        internal static bool loading;

        // Takes a made object, with its children, out of the scene: a prefab for Instantiate.
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children) Prefab(child.gameObject);
            return gameObject;
        }

        // Runs `run` in a later frame, `delay` seconds of scaled time from now, while `owner` lives.
        internal static void Later(Object owner, float delay, Action run) =>
            tasks.Add(new Task { owner = owner, frame = frame, at = clock + delay, run = run });

        internal static void Awake(int from)
        {
            foreach (var gameObject in objects.Skip(from).ToList())
                foreach (var component in gameObject.components.ToList()) component.Send("Awake");
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        // One frame of `seconds` real time: Start, FixedUpdate, Update, due coroutines and invokes, LateUpdate, then a pending load.
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (var behaviour in Behaviours()) behaviour.Send("FixedUpdate");
            foreach (var behaviour in Behaviours()) behaviour.Send("Update");
            foreach (var task in tasks.Where(t => t.frame < frame && t.at <= clock).ToList())
            {
                tasks.Remove(task);
                if (task.owner) task.run();
            }
            foreach (var behaviour in Behaviours()) behaviour.Send("LateUpdate");
            Input.keysDown.Clear();
            Input.keysUp.Clear();
            SceneManager.LoadPending();
        }

        internal static void Load(string sceneName)
        {
            foreach (var gameObject in objects.ToList()) gameObject.Remove();
            tasks.Clear();
            loading = true;
            SceneManager.scenes[sceneName]();
            loading = false;
            Awake(0);
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        public static AsyncOperation LoadLevelAsync(string levelName) => SceneManager.LoadSceneAsync(levelName);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int handle { get; internal set; }

        public GameObject[] GetRootGameObjects() => Engine.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        // The build's scenes by name: each makes that scene's objects.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;
        static AsyncOperation pending;
        static string pendingName;

        public static Scene GetActiveScene() => active;

        // Takes effect after the current frame.
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pendingName = sceneName;
            return pending = new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (pendingName == null) return;
            active = new Scene { name = pendingName, handle = active.handle + 1 };
            pendingName = null;
            pending.isDone = true;
            Engine.Load(active.name);
        }
    }
}
