// Stand-in for Unity 4's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Messages are sent by reflection as Unity does; frames, destroys and scenes are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	string objectName = string.Empty;
	internal bool destroyed;

	public virtual string name { get { return objectName; } set { objectName = value; } }

	public static bool operator ==(Object a, Object b) {
		bool aNull = ReferenceEquals(a, null) || a.destroyed;
		bool bNull = ReferenceEquals(b, null) || b.destroyed;
		if (aNull || bNull) return aNull && bNull;
		return ReferenceEquals(a, b);
	}
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public static implicit operator bool(Object o) { return o != null; }
	public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
	public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
	/// <summary>
	/// Gives only the name, whereas Unity's ToString also appends the object's type in parentheses.
	/// </summary>
	public override string ToString() { return name; }

	public static Object Instantiate(Object original) { return Host.clone(original, null, null); }
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.clone(original, position, rotation); }
	public static void Destroy(Object obj) { if (obj != null) Host.destroyLater(obj); }
	public static void DontDestroyOnLoad(Object obj) {
		GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
		if (go != null) go.kept = true;
	}
}

public sealed class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool activeField = true;
	internal bool kept;
	internal bool asset;
	public string tag = "Untagged";

	public GameObject() : this("New Game Object") { }
	public GameObject(string name) {
		this.name = name;
		attach(new Transform());
		Host.register(this);
	}

	public Transform transform { get { return (Transform)components[0]; } }
	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return activeField; } }
	public bool activeInHierarchy { get { return activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	public void SetActive(bool value) {
		if (value == activeField) return;
		bool was = activeInHierarchy;
		activeField = value;
		if (!was && activeInHierarchy) Host.activate(this);
		else if (was && !activeInHierarchy) Host.deactivate(this);
	}

	internal void attach(Component c) {
		c.owner = this;
		components.Add(c);
	}

	public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed); }
	public Component GetComponent(string typeName) { return components.FirstOrDefault(c => c.GetType().Name == typeName && !c.destroyed); }

	public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
	public Component AddComponent(string typeName) { return AddComponent(Host.findType(typeName)); }
	public Component AddComponent(Type type) {
		Component c = (Component)Activator.CreateInstance(type);
		attach(c);
		if (!asset && !Host.building && activeInHierarchy) Host.wake(c);
		return c;
	}

	public void SendMessage(string methodName) { foreach (Component c in components.ToList()) Host.send(c, methodName); }
	public void SendMessage(string methodName, object value) { foreach (Component c in components.ToList()) Host.send(c, methodName, value); }
}

public class Component : Object {
	internal GameObject owner;
	public GameObject gameObject { get { return owner; } }
	public Transform transform { get { return owner.transform; } }
	public override string name { get { return owner.name; } set { owner.name = value; } }
	public string tag { get { return owner.tag; } set { owner.tag = value; } }
	public bool active { get { return owner.activeSelf; } set { owner.SetActive(value); } }
	public T GetComponent<T>() { return owner.GetComponent<T>(); }
	public Component GetComponent(string typeName) { return owner.GetComponent(typeName); }
	public void SendMessage(string methodName) { owner.SendMessage(methodName); }
}

public class Behaviour : Component {
	bool enabledField = true;
	public bool enabled {
		get { return enabledField; }
		set {
			if (value == enabledField) return;
			enabledField = value;
			if (owner != null && owner.activeInHierarchy && !owner.asset) Host.send(this, value ? "OnEnable" : "OnDisable");
		}
	}
}

public class Coroutine {
	internal readonly Stack<IEnumerator> steps = new Stack<IEnumerator>();
	internal MonoBehaviour owner;
	internal object waitingFor;
	internal int resumeFrame;
}

public class MonoBehaviour : Behaviour {
	[NonSerialized] internal bool awoken;
	[NonSerialized] internal bool started;

	public void Invoke(string methodName, float time) { Host.schedule(this, methodName, time, -1f); }
	public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.schedule(this, methodName, time, repeatRate); }

	public Coroutine StartCoroutine(string methodName) {
		MethodInfo m = Host.findMethod(GetType(), methodName);
		return StartCoroutine((IEnumerator)m.Invoke(this, null));
	}
	public Coroutine StartCoroutine(IEnumerator routine) {
		Coroutine c = new Coroutine { owner = this };
		c.steps.Push(routine);
		Host.step(c);
		return c;
	}
}

public class Transform : Component, IEnumerable {
	[NonSerialized] internal Transform parentField;
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	public Transform parent {
		get { return parentField; }
		set {
			Vector3 world = position;
			if (parentField != null) parentField.children.Remove(this);
			parentField = value;
			if (value != null) value.children.Add(this);
			position = world;
		}
	}

	public Vector3 position {
		// World position is the parent's position plus the local offset, ignoring the parent's
		// rotation and scale, which Unity applies; a child at local (1,0,0) under a parent turned
		// 90 degrees stays at parent + (1,0,0) here.
		get { return parentField == null ? localPosition : parentField.position + localPosition; }
		set { localPosition = parentField == null ? value : value - parentField.position; }
	}

	public int childCount { get { return children.Count; } }

	/// <summary>
	/// Matches only a direct child by exact name, while Unity also accepts a slash-separated path
	/// to reach deeper descendants.
	/// </summary>
	public Transform FindChild(string childName) { return children.FirstOrDefault(t => t.name == childName && !t.destroyed); }

	public void RotateAround(Vector3 point, Vector3 axis, float angle) {
		Quaternion q = Quaternion.AngleAxis(angle, axis);
		position = point + q * (position - point);
		// Rotation here is one stored value never combined with the parent's, whereas Unity's
		// rotation is the world rotation composed through the parents.
		rotation = q * rotation;
	}

	public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
}
}
