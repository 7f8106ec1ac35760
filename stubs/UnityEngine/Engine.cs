// Stand-in for Unity 4's engine services: Application, Time, Input, Screen, Camera, Resources,
// PlayerPrefs (one file under persistentDataPath), Debug, SystemInfo, GUI and WWW (real HTTP).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine {

public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

public static class Application {
	public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "WinkelBall");
	public static bool isLoadingLevel { get; internal set; }
	public static string loadedLevelName { get; internal set; } = string.Empty;
	public static string lastOpenedURL { get; internal set; }

	public static void LoadLevel(string name) {
		Host.pendingLevel = name;
		isLoadingLevel = true;
	}

	public static void Quit() { Host.quit(); }

	/// <summary>
	/// Only records and logs the URL, whereas Unity opens it with the system's browser or handler.
	/// </summary>
	public static void OpenURL(string url) {
		lastOpenedURL = url;
		Debug.Log("OpenURL: " + url);
	}
}

public static class Time {
	public static float time { get; internal set; }
	public static int frameCount { get; internal set; }
	public static float timeScale = 1f;
	/// <summary>
	/// Fixed at one sixtieth of a second scaled by timeScale, whereas Unity measures the real frame
	/// time.
	/// </summary>
	public static float deltaTime { get { return timeScale / 60f; } }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	internal static bool held;
	internal static bool up;
	public static Vector3 mousePosition { get; internal set; }
	/// <summary>
	/// Always 0, so touch input never arrives here, unlike Unity on touch devices.
	/// </summary>
	public static int touchCount { get { return 0; } }
	public static bool GetMouseButton(int button) { return button == 0 && held; }
	public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	public static Touch GetTouch(int index) { return new Touch(); }
}

public struct Resolution {
	public int width;
	public int height;
	public int refreshRate;
}

public static class Screen {
	public static int width = 1024;
	public static int height = 768;
	public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
}

// orthographic camera: world y runs from -orthographicSize to orthographicSize, centred on the camera
public class Camera : Behaviour {
	public float orthographicSize = 10f;

	public static Camera main {
		get { return Host.live.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
	}

	public int pixelWidth { get { return Screen.width; } }
	public int pixelHeight { get { return Screen.height; } }
	float unit { get { return 2f * orthographicSize / Screen.height; } }

	/// <summary>
	/// The z coordinate passes through unchanged, whereas Unity treats it as the distance from the
	/// camera.
	/// </summary>
	public Vector3 ScreenToWorldPoint(Vector3 p) {
		Vector3 c = transform.position;
		return new Vector3((p.x - Screen.width / 2f) * unit + c.x, (p.y - Screen.height / 2f) * unit + c.y, p.z);
	}

	public Vector3 WorldToViewportPoint(Vector3 p) {
		Vector3 c = transform.position;
		return new Vector3(((p.x - c.x) / unit + Screen.width / 2f) / Screen.width, ((p.y - c.y) / unit + Screen.height / 2f) / Screen.height, p.z);
	}
}

public static class Resources {
	public static Object Load(string path) { return Host.resource(path, typeof(Object)); }
	public static T Load<T>(string path) where T : Object { return Host.resource(path, typeof(T)) as T; }
}

/// <summary>
/// Kept as one JSON file that every set or delete writes at once, whereas Unity holds changes in
/// memory until Save or quitting.
/// </summary>
public static class PlayerPrefs {
	static Dictionary<string, string> values;
	static string loadedFrom;

	static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

	static Dictionary<string, string> data() {
		if (values == null || loadedFrom != file) {
			loadedFrom = file;
			values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
		}
		return values;
	}

	static string get(string key, char kind) {
		return data().TryGetValue(key, out string v) && v[0] == kind ? v.Substring(1) : null;
	}

	static void set(string key, string value) {
		data()[key] = value;
		Save();
	}

	public static void SetInt(string key, int value) { set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
	public static void SetFloat(string key, float value) { set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture)); }
	public static void SetString(string key, string value) { set(key, "s" + value); }
	public static int GetInt(string key, int defaultValue) { string v = get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
	public static float GetFloat(string key, float defaultValue) { string v = get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
	public static string GetString(string key, string defaultValue) { return get(key, 's') ?? defaultValue; }
	public static bool HasKey(string key) { return data().ContainsKey(key); }

	public static void DeleteKey(string key) {
		if (data().Remove(key)) Save();
	}

	public static void DeleteAll() {
		data().Clear();
		Save();
	}

	public static void Save() {
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(file, JsonSerializer.Serialize(data()));
	}
}

public static class Debug {
	public static void Log(object message) {
		string text = "" + message;
		Console.WriteLine(text);
		Host.log.Add(text);
	}
}

public static class SystemInfo {
	public static string deviceUniqueIdentifier {
		get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
	}
}

public class GUIStyle { }

public static class GUI {
	internal static string typed;

	// returns what the host typed since the last call, else the text shown
	public static string TextField(Rect position, string text, GUIStyle style) {
		string result = typed ?? text;
		typed = null;
		return result;
	}
}

public class WWWForm {
	internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
	public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString(CultureInfo.InvariantCulture)); }
}

// the request is made at once, so it is done by the time a coroutine yields it
public class WWW {
	static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

	public string text { get; private set; } = string.Empty;
	public byte[] bytes { get; private set; } = new byte[0];
	public string error { get; private set; }
	public bool isDone { get { return true; } }
	public Texture2D texture { get { return new Texture2D(0, 0); } }

	public WWW(string url) : this(url, null) { }

	public WWW(string url, WWWForm form) {
		try {
			HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
			using (HttpResponseMessage response = client.Send(request)) {
				MemoryStream body = new MemoryStream();
				response.Content.ReadAsStream().CopyTo(body);
				bytes = body.ToArray();
				text = Encoding.UTF8.GetString(bytes);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}
		catch (Exception e) {
			error = e.Message;
		}
	}

	/// <summary>
	/// Does nothing, and texture gives an empty texture, whereas Unity decodes the downloaded
	/// image.
	/// </summary>
	public void LoadImageIntoTexture(Texture2D tex) { }

	public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
}
}
