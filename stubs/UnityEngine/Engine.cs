// Stand-in for the Unity engine, not Unity itself: the host's part, the frame loop that the engine
// would run, with a fixed frame step so that runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameStep = 1f / 60f;

        /// <summary>The objects of the scene.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D, Collider2D)>();
        static readonly List<Routine> routines = new List<Routine>();
        static double unstepped;
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wait;
            public int frame;
        }

        /// <summary>Empties the scene and names the one the host builds next.</summary>
        public static void NewScene(string name)
        {
            foreach (var o in objects.ToList()) Remove(o);
            doomed.Clear();
            routines.Clear();
            Application.pendingLevel = null;
            Application.Open(name);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameStep); i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Wake();
            unstepped += frameStep * Time.timeScale;
            while (unstepped >= Time.fixedDeltaTime - 1e-7)
            {
                unstepped -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll("FixedUpdate");
                PhysicsStep();
            }
            Time.deltaTime = frameStep * Time.timeScale;
            CallAll("Update");
            foreach (var routine in routines.ToList())
            {
                if (!Alive(routine.owner.gameObject)) routines.Remove(routine);
                else if (routine.frame != frameCount && (routine.wait -= Time.deltaTime) <= 1e-6) Advance(routine);
            }
            foreach (var o in doomed) Remove(o);
            doomed.Clear();
            if (Application.pendingLevel != null) NewScene(Application.pendingLevel);
        }

        /// <summary>The host reports that two colliders begin touching; a disabled one touches nothing.</summary>
        public static void Touch(Collider2D a, Collider2D b)
        {
            Wake();
            if (!Live(a) || !Live(b)) return;
            contacts.Add((a, b));
            Time.deltaTime = Time.fixedDeltaTime;
            if (a.isTrigger || b.isTrigger)
            {
                Send(a.gameObject, "OnTriggerEnter2D", b);
                Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            else
            {
                Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
                Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
            }
        }

        /// <summary>The host reports that two colliders stop touching.</summary>
        public static void Untouch(Collider2D a, Collider2D b)
        {
            // Unity sends OnCollisionExit2D when two solid colliders part. This stub only drops
            // the contact and sends exit messages for trigger pairs alone.
            if (!contacts.Remove((a, b)) && !contacts.Remove((b, a))) return;
            Time.deltaTime = Time.fixedDeltaTime;
            if (a.isTrigger || b.isTrigger)
            {
                Send(a.gameObject, "OnTriggerExit2D", b);
                Send(b.gameObject, "OnTriggerExit2D", a);
            }
        }

        internal static void Destroy(GameObject o) => doomed.Add(o);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body, frame = frameCount };
            routines.Add(routine);
            Advance(routine);
        }

        /// <summary>Calls the method by name on every script of a live object, private ones included.</summary>
        internal static void Send(GameObject o, string method, object arg)
        {
            if (!Alive(o)) return;
            foreach (var script in o.components.OfType<MonoBehaviour>().ToList()) Call(script, method, arg);
        }

        static void Advance(Routine routine)
        {
            bool more;
            try { more = routine.body.MoveNext(); }
            catch (Exception e) { Console.WriteLine(e); more = false; }
            if (more) routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
            else routines.Remove(routine);
        }

        static void Wake()
        {
            var fresh = Scripts().Where(s => !s.awoken).ToList();
            foreach (var s in fresh)
            {
                s.awoken = true;
                Call(s, "Awake");
            }
            foreach (var s in Scripts().Where(s => s.awoken && !s.started && s.enabled).ToList())
            {
                s.started = true;
                Call(s, "Start");
            }
        }

        static void CallAll(string method)
        {
            foreach (var s in Scripts().Where(s => s.started && s.enabled).ToList())
            {
                if (Alive(s.gameObject)) Call(s, method);
            }
        }

        static void PhysicsStep()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var body in objects.Where(Alive).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                if (!body.isKinematic)
                {
                    body.velocity += body.force * dt;
                    body.transform.position += (Vector3)(body.velocity * dt);
                }
                body.force = new Vector2();
            }
            // Only trigger pairs get a stay message on each step. Unity also sends
            // OnCollisionStay2D for solid contacts, which this stub never does.
            foreach (var (a, b) in contacts.ToList())
            {
                if (Live(a) && Live(b) && (a.isTrigger || b.isTrigger))
                {
                    Send(a.gameObject, "OnTriggerStay2D", b);
                    Send(b.gameObject, "OnTriggerStay2D", a);
                }
            }
        }

        static void Remove(GameObject o)
        {
            foreach (var gone in objects.Where(x => x == o || IsChildOf(x, o)).ToList())
            {
                gone.destroyed = true;
                gone.components.ForEach(c => c.destroyed = true);
                objects.Remove(gone);
                contacts.RemoveAll(c => c.a.gameObject == gone || c.b.gameObject == gone);
            }
        }

        static bool IsChildOf(GameObject o, GameObject ancestor)
        {
            for (var t = o.transform.parent; t != null; t = t.parent)
            {
                if (t.gameObject == ancestor) return true;
            }
            return false;
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.Where(Alive).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static bool Alive(GameObject o) => o && o.activeInHierarchy;
        static bool Live(Collider2D c) => c.enabled && Alive(c.gameObject);

        /// <summary>A script callback that throws is printed and the frame goes on.</summary>
        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null || found.GetParameters().Length != args.Length) return;
            try { found.Invoke(script, args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}
