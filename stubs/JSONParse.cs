// Stand-in for JSONParse, the community UnityScript JSON script. C# cannot declare a method named as its class,
// so the alias below lets the game's JSONParse.JSONParse(text) reach JSONParseScript. Parsing is System.Text.Json's.
global using JSONParse = JSONParseScript;
using System.Collections;
using System.Text.Json;

public static class JSONParseScript {
	// A JSON array becomes a UnityScript.Lang.Array, an object a Hashtable
	public static object JSONParse(string json) {
		using(JsonDocument document = JsonDocument.Parse(json)) {
			return ToValue(document.RootElement);
		}
	}

	static object ToValue(JsonElement element) {
		switch(element.ValueKind) {
			case JsonValueKind.Array:
				UnityScript.Lang.Array array = new UnityScript.Lang.Array();
				foreach(JsonElement item in element.EnumerateArray())
					array.Add(ToValue(item));
				return array;
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach(JsonProperty property in element.EnumerateObject())
					table[property.Name] = ToValue(property.Value);
				return table;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				return element.GetDouble();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return element.GetBoolean();
			default:
				return null;
		}
	}
}
