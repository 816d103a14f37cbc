// Stand-in for Unity's MonoBehaviour, coroutines and WaitForSeconds: messages found by name,
// coroutines run at once to their first yield and resumed by the player loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        // Runs a message of this script if it has one, logging what it throws.
        internal object Send(string message, params object[] args)
        {
            var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal override void OnBecameEnabled() => Send("OnEnable");

        internal override void OnBecameDisabled() => Send("OnDisable");

        public Coroutine StartCoroutine(IEnumerator routine) => Run(routine, null);

        // Only a coroutine started by its method's name can be stopped by that name, as in Unity.
        public Coroutine StartCoroutine(string methodName) => Run((IEnumerator)Send(methodName), methodName);

        Coroutine Run(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, body = routine, methodName = methodName };
            routines.Add(c);
            Engine.routines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in routines)
                if (c.body == routine)
                    c.done = true;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in routines)
                if (c.methodName == methodName)
                    c.done = true;
        }

        /// <summary>
        /// StopAllCoroutines is internal in this stub, while Unity's
        /// MonoBehaviour.StopAllCoroutines is public, so scripts cannot call it here.
        /// </summary>
        internal void StopAllCoroutines()
        {
            foreach (var c in routines)
                c.done = true;
            routines.Clear();
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string methodName;
        internal bool done;
        bool timed;
        double resumeAt;
        int resumeFrame;

        internal bool Due => !done && (timed ? Engine.now + 1e-6 >= resumeAt : Engine.frameCount >= resumeFrame);

        internal void Step()
        {
            bool more;
            try
            {
                more = body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || done)
            {
                done = true;
                owner.routines.Remove(this);
                return;
            }
            // Only WaitForSeconds is timed here. Any other yielded value, a Coroutine too, resumes
            // on the next frame, whereas Unity makes a yielded Coroutine wait until that coroutine
            // has finished.
            timed = body.Current is WaitForSeconds;
            if (timed)
                resumeAt = Engine.now + ((WaitForSeconds)body.Current).seconds;
            resumeFrame = Engine.frameCount + 1;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
