// Stand-in for Unity 4's plain data, assets and engine components: state only, no physics, rendering or sound.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x;
	public float y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public float sqrMagnitude { get { return x * x + y * y; } }
	public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
	public Vector2 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }
	public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	public static Vector2 operator *(float d, Vector2 a) { return a * d; }
	public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public override string ToString() { return "(" + x + ", " + y + ")"; }
}

public struct Vector3 {
	public float x;
	public float y;
	public float z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) : this(x, y, 0) { }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public static Vector3 back { get { return new Vector3(0, 0, -1); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 d = target - current;
		float m = d.magnitude;
		return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
	}
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

public struct Quaternion {
	public float x;
	public float y;
	public float z;
	public float w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		Vector3 n = axis.normalized;
		float half = angle * Mathf.Deg2Rad / 2f;
		float s = (float)Math.Sin(half);
		return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = 2f * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
}

public struct Color {
	public float r;
	public float g;
	public float b;
	public float a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1f) { }
	public static Color white { get { return new Color(1, 1, 1); } }
	public static Color black { get { return new Color(0, 0, 0); } }
	public static Color red { get { return new Color(1, 0, 0); } }
	public static Color blue { get { return new Color(0, 0, 1); } }
}

public struct Rect {
	public float x;
	public float y;
	public float width;
	public float height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public static class Mathf {
	public const float PI = (float)Math.PI;
	public const float Deg2Rad = PI / 180f;
	public const float Rad2Deg = 180f / PI;
	public static float Sin(float f) { return (float)Math.Sin(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static int Abs(int i) { return Math.Abs(i); }
	public static float Min(float a, float b) { return Math.Min(a, b); }
	public static int Min(int a, int b) { return Math.Min(a, b); }
	public static float Ceil(float f) { return (float)Math.Ceiling(f); }
	/// <summary>
	/// For negative t the C# remainder stays negative, so t = -0.5 with length 1 gives -0.5,
	/// whereas Unity wraps t first and gives 0.5.
	/// </summary>
	public static float PingPong(float t, float length) {
		float m = t % (2 * length);
		return length - Math.Abs(m - length);
	}
}

public static class Random {
	static System.Random generator = new System.Random();
	/// <summary>
	/// Reseeds System.Random, so a given seed yields a different sequence than Unity's own
	/// generator.
	/// </summary>
	public static int seed { set { generator = new System.Random(value); } }
	public static float value { get { return (float)generator.NextDouble(); } }
	public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	/// <summary>
	/// value lies in [0, 1), so max itself is never returned, unlike Unity, where the float
	/// overload can return max.
	/// </summary>
	public static float Range(float min, float max) { return min + value * (max - min); }
}

public enum TextureFormat { Alpha8, ARGB4444, RGB24, RGBA32, ARGB32 }

public class Texture : Object { }

public class Texture2D : Texture {
	public Texture2D(int width, int height) { }
	public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
}

public class Sprite : Object {
	Texture2D blank;
	public Texture2D texture { get { return blank ?? (blank = new Texture2D(0, 0) { name = name }); } }
}

public class Material : Object {
	public Color color = Color.white;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float pitch = 1f;
	public bool isPlaying { get; private set; }
	/// <summary>
	/// Only sets the flag; nothing clears it when a clip would end, whereas Unity's isPlaying turns
	/// false once playback finishes.
	/// </summary>
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
	public void Pause() { isPlaying = false; }
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
}

public static class AudioListener {
	public static float volume = 1f;
}

public class GUIText : Behaviour {
	public string text = string.Empty;
	public Color color = Color.white;
	public int fontSize;
	public Vector2 pixelOffset;
}

public class GUITexture : Behaviour {
	public Texture texture;
	public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Rect pixelInset;
}

public class TextMesh : Component {
	public string text = string.Empty;
}

public class SpriteRenderer : Behaviour {
	public Sprite sprite;
	[NonSerialized] Material instanceMaterial;
	public Material material {
		get { return instanceMaterial ?? (instanceMaterial = new Material()); }
		set { instanceMaterial = value; }
	}
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float angularVelocity;
	public bool isKinematic;
	// one physics step of a force on mass 1
	public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }
}

public class Collider2D : Behaviour {
	public bool isTrigger;
}

public class BoxCollider2D : Collider2D { }

public class PolygonCollider2D : Collider2D { }

public class Collision2D {
	public Collider2D collider;
	public Collision2D(Collider2D collider) { this.collider = collider; }
}
}
