// Stand-in for the SimpleJSON library, read over System.Text.Json: Parse, Count, [int], [string], string value.
using System.Linq;
using System.Text.Json;

namespace SimpleJSON {

public class JSONNode {
	readonly JsonElement element;
	readonly bool exists;

	internal JSONNode(JsonElement element, bool exists) { this.element = element; this.exists = exists; }

	public int Count {
		get {
			if (!exists) return 0;
			if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
			return element.ValueKind == JsonValueKind.Object ? element.EnumerateObject().Count() : 0;
		}
	}

	public JSONNode this[int index] {
		get { return new JSONNode(Count > index && element.ValueKind == JsonValueKind.Array ? element[index] : default(JsonElement), Count > index); }
	}

	public JSONNode this[string key] {
		get {
			JsonElement value = default(JsonElement);
			bool found = exists && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out value);
			return new JSONNode(value, found);
		}
	}

	public static implicit operator string(JSONNode node) {
		if (node == null || !node.exists || node.element.ValueKind == JsonValueKind.Null) return null;
		return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
	}
}

public static class JSON {
	public static JSONNode Parse(string text) { return new JSONNode(JsonDocument.Parse(text).RootElement, true); }
}
}
