// The host's part, which Unity itself plays: the frame loop that runs the scripts' Start, Update,
// coroutines, Invokes and tweens; a reset to an empty scene; and what a run can be read by (the
// scenes asked for, the addresses opened, whether the game quit, the log).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Each frame advances game time by this fixed 0.02 s, and Time.deltaTime matches it; in
        /// Unity frame length varies.
        /// </summary>
        public const float frame = 0.02f;
        public static double time;
        public static bool quit;
        public static List<string> scenes = new List<string>();
        public static List<string> opened = new List<string>();
        public static List<string> log = new List<string>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Coroutine> invokes = new List<Coroutine>();

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.DestroyTree();
            time = 0;
            quit = false;
            scenes.Clear();
            opened.Clear();
            log.Clear();
            coroutines.Clear();
            invokes.Clear();
            PlayerPrefs.values.Clear();
            Input.held.Clear();
            Input.mousePosition = new Vector3();
            iTween.tweens.Clear();
            DG.Tweening.DOTween.playing.Clear();
            Advertisements.Advertisement.ready = false;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Failed;
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / frame - 0.001));
            for (int i = 0; i < frames; i++) Frame();
        }

        static void Frame()
        {
            time += frame;
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
                if (script.started && Runs(script)) script.Call("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if (coroutines.Contains(coroutine) && Due(coroutine)) coroutine.Step();
            }
            foreach (Coroutine invoke in invokes.ToArray())
            {
                if (!Due(invoke)) continue;
                invokes.Remove(invoke);
                if (invoke.owner) invoke.owner.Call(invoke.method);
            }
            iTween.Step(frame);
        }

        static bool Due(Coroutine coroutine) => time + 0.0001 >= coroutine.resumeAt;

        static bool Runs(MonoBehaviour script) => script && script.enabled && script.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in Active())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour script) scripts.Add(script);
            return scripts;
        }

        internal static List<GameObject> Active() => objects.FindAll(go => go.activeInHierarchy);
    }
}
