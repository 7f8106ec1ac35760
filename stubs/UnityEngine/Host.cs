// Stand-in for the Unity engine loop: the host (the player in example/, or a test) registers scenes and
// prefabs, runs frames, and delivers taps, mouse and collisions. Unity order per frame: Start, input
// messages, Update, due Invoke calls, coroutine steps, LateUpdate, OnGUI, then destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Host {
	class Invocation { public MonoBehaviour target; public string method; public float due; public float repeat; }

	internal static readonly List<GameObject> objects = new List<GameObject>();
	static readonly List<GameObject> built = new List<GameObject>();
	static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
	static readonly Dictionary<string, Func<Object>> makers = new Dictionary<string, Func<Object>>();
	static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
	static readonly List<Object> toDestroy = new List<Object>();
	static readonly List<Invocation> invocations = new List<Invocation>();
	static readonly List<Coroutine> coroutines = new List<Coroutine>();
	internal static readonly List<Action> nextFrame = new List<Action>();
	internal static readonly List<Action> resets = new List<Action>();
	static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
	internal static bool building;
	static GameObject pressed;
	static GameObject hovered;
	internal static string pendingLevel;

	public static readonly List<string> log = new List<string>();
	public static bool quitRequested;

	public static void addScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
	public static void addResource(string path, Func<Object> make) { makers[path] = make; }
	public static IEnumerable<GameObject> live { get { return objects.Where(o => !o.destroyed).ToList(); } }
	public static GameObject find(string name) { return live.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

	public static void reset() {
		Application.isLoadingLevel = true;
		foreach (GameObject go in live.Where(o => o.transform.parent == null)) destroyNow(go);
		foreach (Action a in resets) a();
		foreach (var list in new IList[] { objects, built, scenes, toDestroy, invocations, coroutines, nextFrame, resets, log }) list.Clear();
		makers.Clear();
		resources.Clear();
		pendingLevel = null;
		quitRequested = false;
		Application.isLoadingLevel = false;
		Application.loadedLevelName = string.Empty;
		Time.time = 0f;
		Time.frameCount = 0;
		Time.timeScale = 1f;
		Input.mousePosition = Vector3.zero;
		Input.held = Input.up = false;
		pressed = hovered = null;
		GUI.typed = null;
	}

	public static void frame() { frame(null); }
	public static void frame(Action events) {
		Time.frameCount++;
		Time.time += Time.deltaTime;
		foreach (Action a in nextFrame.ToList()) { nextFrame.Remove(a); a(); }
		foreach (MonoBehaviour mb in running().Where(b => !b.started)) {
			mb.started = true;
			send(mb, "Start");
		}
		if (events != null) events();
		foreach (MonoBehaviour mb in running()) if (mb.started && isRunning(mb)) send(mb, "Update");
		foreach (Invocation i in invocations.ToList()) {
			while (invocations.Contains(i) && Time.time >= i.due) {
				if (i.target.destroyed) { invocations.Remove(i); break; }
				if (i.repeat < 0) invocations.Remove(i); else i.due += Math.Max(i.repeat, 0.0001f);
				send(i.target, i.method);
			}
		}
		foreach (Coroutine c in coroutines.ToList()) {
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
			if (c.resumeFrame > Time.frameCount || (c.waitingFor is Coroutine other && coroutines.Contains(other))) continue;
			step(c);
		}
		foreach (MonoBehaviour mb in running()) if (isRunning(mb)) send(mb, "LateUpdate");
		foreach (MonoBehaviour mb in running()) if (isRunning(mb)) send(mb, "OnGUI");
		Input.up = false;
		while (toDestroy.Count > 0) {
			List<Object> now = toDestroy.ToList();
			toDestroy.Clear();
			foreach (Object o in now) destroyNow(o);
		}
		if (pendingLevel != null) load(pendingLevel);
	}

	public static void runSeconds(float seconds) { for (int i = 0; i < Mathf.Ceil(seconds * 60f); i++) frame(); }

	// taps the object: OnMouseDown, then OnMouseUp, in one frame
	public static void tap(GameObject target) {
		frame(() => { target.SendMessage("OnMouseDown"); target.SendMessage("OnMouseUp"); });
	}

	// holds the mouse at a screen point: OnMouseDown to the collider under a new press, OnMouseEnter to one moved onto
	public static void press(Vector3 screenPoint) {
		Camera camera = Camera.main;
		GameObject under = camera == null ? null : underPoint(camera.ScreenToWorldPoint(screenPoint));
		bool first = !Input.held;
		Input.mousePosition = screenPoint;
		Input.held = true;
		frame(() => {
			if (first) pressed = under;
			// Hovering is tracked only while the button is held, and no OnMouseExit, OnMouseOver
			// or OnMouseDrag is sent, whereas Unity sends enter, over and exit without a press as
			// well.
			if (under != null && (first || under != hovered)) under.SendMessage(first ? "OnMouseDown" : "OnMouseEnter");
			hovered = under;
		});
	}

	public static void release() {
		GameObject target = pressed;
		pressed = hovered = null;
		Input.held = false;
		Input.up = true;
		frame(() => { if (target != null && !target.destroyed) target.SendMessage("OnMouseUp"); });
	}

	// a collider covers its object's scale around its position
	static GameObject underPoint(Vector3 p) {
		// Picks the last live object whose box matches, ignoring depth and sorting order, whereas
		// Unity raycasts against the actual collider shapes.
		return live.LastOrDefault(o => o.activeInHierarchy && o.GetComponent<Collider2D>() != null && o.GetComponent<Collider2D>().enabled
			&& Math.Abs(p.x - o.transform.position.x) <= Math.Abs(o.transform.localScale.x) / 2 && Math.Abs(p.y - o.transform.position.y) <= Math.Abs(o.transform.localScale.y) / 2);
	}

	public static void type(string text) {
		GUI.typed = text;
		frame();
	}

	// the ball touches the target: OnTriggerEnter2D when the target's collider is a trigger, else OnCollisionEnter2D
	public static void collide(GameObject target, GameObject ball) {
		Collider2D ballCollider = ball.GetComponent<Collider2D>();
		Collider2D targetCollider = target.GetComponent<Collider2D>();
		frame(() => {
			// Only the target gets the message, whereas Unity sends the collision or trigger
			// message to the ball's object as well.
			if (targetCollider != null && targetCollider.isTrigger) target.SendMessage("OnTriggerEnter2D", ballCollider);
			else target.SendMessage("OnCollisionEnter2D", new Collision2D(ballCollider));
		});
	}

	internal static void register(GameObject go) {
		objects.Add(go);
		if (building) built.Add(go);
	}

	internal static Type findType(string typeName) {
		foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
			Type t = a.GetTypes().FirstOrDefault(x => x.Name == typeName && typeof(Component).IsAssignableFrom(x));
			if (t != null) return t;
		}
		throw new ArgumentException("AddComponent: no component named " + typeName);
	}

	internal static MethodInfo findMethod(Type type, string name) {
		string key = type.FullName + ":" + name;
		if (!methods.TryGetValue(key, out MethodInfo found)) {
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
			}
			methods[key] = found;
		}
		return found;
	}

	internal static void send(Component c, string method, params object[] args) {
		if (c.destroyed) return;
		MethodInfo m = findMethod(c.GetType(), method);
		if (m == null) return;
		ParameterInfo[] ps = m.GetParameters();
		object[] values = ps.Select((p, i) => i < args.Length ? args[i] : (p.HasDefaultValue ? p.DefaultValue : null)).ToArray();
		try { m.Invoke(c, values); }
		catch (TargetInvocationException e) { report(e.InnerException); }
	}

	static void report(Exception e) {
		Console.Error.WriteLine(e);
		log.Add("Exception: " + e.Message);
	}

	static bool isRunning(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

	static List<MonoBehaviour> running() {
		return objects.Where(o => !o.destroyed && o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(isRunning).ToList();
	}

	static IEnumerable<GameObject> tree(GameObject go) {
		yield return go;
		foreach (Transform child in go.transform.children.ToList()) foreach (GameObject g in tree(child.gameObject)) yield return g;
	}

	internal static void wake(Component c) {
		if (!(c is MonoBehaviour mb)) return;
		if (!mb.awoken) {
			mb.awoken = true;
			send(mb, "Awake");
		}
		if (mb.enabled) send(mb, "OnEnable");
	}

	internal static void activate(GameObject go) {
		if (go.asset || !go.activeInHierarchy) return;
		foreach (Component c in go.components.ToList()) wake(c);
		foreach (Transform child in go.transform.children.ToList()) activate(child.gameObject);
	}

	internal static void deactivate(GameObject go) {
		if (go.asset) return;
		foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) if (mb.enabled && mb.awoken) send(mb, "OnDisable");
		foreach (Transform child in go.transform.children.ToList()) if (child.gameObject.activeSelf) deactivate(child.gameObject);
	}

	internal static void destroyLater(Object obj) { toDestroy.Add(obj); }

	static void destroyNow(Object obj) {
		if (obj.destroyed) return;
		if (obj is GameObject go) {
			if (go.activeInHierarchy) deactivate(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in tree(go).ToList()) {
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) if (mb.awoken) send(mb, "OnDestroy");
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				objects.Remove(g);
			}
		}
		else if (obj is Component c) {
			if (c is MonoBehaviour mb && mb.awoken) {
				if (mb.enabled && mb.gameObject.activeInHierarchy) send(mb, "OnDisable");
				send(mb, "OnDestroy");
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}
		else obj.destroyed = true;
	}

	static void load(string name) {
		pendingLevel = null;
		int index = scenes.FindIndex(s => s.Key == name);
		if (index < 0) {
			Debug.Log("Level '" + name + "' couldn't be loaded");
			Application.isLoadingLevel = false;
			return;
		}
		foreach (GameObject go in live.Where(o => o.transform.parent == null && !o.kept)) destroyNow(go);
		built.Clear();
		building = true;
		try { scenes[index].Value(); }
		finally { building = false; }
		Application.loadedLevelName = name;
		foreach (GameObject go in built.Where(o => o.transform.parent == null && !o.destroyed).ToList()) activate(go);
		built.Clear();
		Application.isLoadingLevel = false;
		foreach (MonoBehaviour mb in running()) send(mb, "OnLevelWasLoaded", index);
	}

	internal static void quit() {
		quitRequested = true;
		// Only flags the request and sends OnApplicationQuit, so objects stay alive and frames can
		// still run, whereas a Unity player then shuts down and destroys its objects.
		foreach (MonoBehaviour mb in running()) send(mb, "OnApplicationQuit");
	}

	internal static Object resource(string path, Type type) {
		string key = type.Name + ":" + path;
		if (resources.TryGetValue(key, out Object found)) return found;
		// When no maker is registered, a Sprite or Texture path yields a new empty asset here,
		// where Unity's Resources.Load returns null.
		if (makers.TryGetValue(path, out Func<Object> make)) {
			bool wasBuilding = building;
			building = true;
			try { found = make(); }
			finally { building = wasBuilding; }
			if (found is GameObject go) foreach (GameObject g in tree(go)) { g.asset = true; objects.Remove(g); built.Remove(g); }
		}
		else if (type == typeof(Sprite)) found = new Sprite();
		else if (type == typeof(Texture) || type == typeof(Texture2D)) found = new Texture2D(0, 0);
		if (found != null && found.name == string.Empty) found.name = path;
		resources[key] = found;
		return found;
	}

	internal static Object clone(Object original, Vector3? position, Quaternion? rotation) {
		if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
		// Objects other than GameObjects and components come back uncopied, while Unity's
		// Instantiate clones any Object.
		if (!(original is Component) && !(original is GameObject)) return original;
		GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		GameObject copy = copyTree(source, map);
		copy.name = source.name + "(Clone)";
		foreach (KeyValuePair<Object, Object> pair in map) if (pair.Key is Component from) copyFields(from, (Component)pair.Value, map);
		if (position.HasValue) copy.transform.position = position.Value;
		if (rotation.HasValue) copy.transform.rotation = rotation.Value;
		if (!building) activate(copy);
		return map[original];
	}

	static GameObject copyTree(GameObject source, Dictionary<Object, Object> map) {
		GameObject copy = new GameObject(source.name);
		copy.tag = source.tag;
		copy.activeField = source.activeField;
		map[source] = copy;
		map[source.transform] = copy.transform;
		foreach (Component c in source.components.Skip(1)) {
			Component n = (Component)Activator.CreateInstance(c.GetType());
			copy.attach(n);
			map[c] = n;
		}
		foreach (Transform child in source.transform.children) {
			GameObject childCopy = copyTree(child.gameObject, map);
			childCopy.transform.parentField = copy.transform;
			copy.transform.children.Add(childCopy.transform);
		}
		return copy;
	}

	// as Unity's serialization: a script's public fields, the engine components' own state
	static void copyFields(Component from, Component to, Dictionary<Object, Object> map) {
		for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				// Private fields of game scripts are skipped even when marked SerializeField, and
				// arrays and lists are shared with the original instead of copied, unlike Unity's
				// cloning.
				if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || (!f.IsPublic && t.Assembly != typeof(Host).Assembly)) continue;
				object value = f.GetValue(from);
				if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
				f.SetValue(to, value);
			}
		}
	}

	internal static void schedule(MonoBehaviour target, string method, float delay, float repeat) {
		invocations.Add(new Invocation { target = target, method = method, due = Time.time + delay, repeat = repeat });
	}

	internal static void step(Coroutine c) {
		while (c.steps.Count > 0) {
			IEnumerator top = c.steps.Peek();
			bool more;
			try { more = top.MoveNext(); }
			catch (Exception e) { report(e); break; }
			if (!more) { c.steps.Pop(); continue; }
			if (top.Current is IEnumerator nested) { c.steps.Push(nested); continue; }
			c.waitingFor = top.Current;
			c.resumeFrame = Time.frameCount + 1;
			if (!coroutines.Contains(c)) coroutines.Add(c);
			return;
		}
		coroutines.Remove(c);
	}
}
}
