// Stand-in for the SimpleJSON plug-in: the members LevelFactory and LevelExtracter call; System.Text.Json does the parsing.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		public static JSONNode Parse(string text) {
			using (JsonDocument document = JsonDocument.Parse(text)) {
				return JSONNode.From(document.RootElement);
			}
		}
	}

	public class JSONNode {
		public virtual JSONNode this[string key] { get { return null; } }
		public virtual JSONNode this[int index] { get { return null; } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return string.Empty; } }

		public int AsInt {
			get { return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : (int)AsFloat; }
		}

		public float AsFloat {
			get { return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0; }
		}

		public static explicit operator string(JSONNode node) {
			return node == null ? null : node.Value;
		}

		public static implicit operator JSONNode(string value) {
			return new JSONData(value);
		}

		internal static JSONNode From(JsonElement e) {
			if (e.ValueKind == JsonValueKind.Object) {
				JSONClass node = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject()) {
					node.Add(p.Name, From(p.Value));
				}
				return node;
			}
			if (e.ValueKind == JsonValueKind.Array) {
				JSONArray node = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray()) {
					node.Add(From(item));
				}
				return node;
			}
			return e.ValueKind == JsonValueKind.String ? new JSONData(e.GetString()) : new JSONData(e.GetRawText(), false);
		}
	}

	public class JSONClass : JSONNode {
		private Dictionary<string, JSONNode> _items = new Dictionary<string, JSONNode>();

		/// <summary>
		/// A missing key gives null in this stub, unlike SimpleJSON, which returns a placeholder
		/// node that only compares equal to null, so reading a member off a missing key throws
		/// here.
		/// </summary>
		public override JSONNode this[string key] { get { return _items.TryGetValue(key, out JSONNode node) ? node : null; } }
		public override int Count { get { return _items.Count; } }

		public void Add(string key, JSONNode item) {
			_items[key] = item;
		}

		public override string ToString() {
			return "{" + string.Join(",", _items.Select(p => JsonSerializer.Serialize(p.Key) + ":" + p.Value)) + "}";
		}
	}

	public class JSONArray : JSONNode {
		private List<JSONNode> _items = new List<JSONNode>();

		/// <summary>
		/// An index out of range throws here, while SimpleJSON returns a placeholder node.
		/// </summary>
		public override JSONNode this[int index] { get { return _items[index]; } }
		public override int Count { get { return _items.Count; } }

		public void Add(JSONNode item) {
			_items.Add(item);
		}

		public override string ToString() {
			return "[" + string.Join(",", _items) + "]";
		}
	}

	public class JSONData : JSONNode {
		private string _value;
		private bool _quoted;

		public JSONData(string value) : this(value, true) {
		}

		public JSONData(float value) : this(value.ToString("R", CultureInfo.InvariantCulture), false) {
		}

		public JSONData(int value) : this(value.ToString(CultureInfo.InvariantCulture), false) {
		}

		internal JSONData(string value, bool quoted) {
			_value = value;
			_quoted = quoted;
		}

		public override string Value { get { return _value; } }

		public override string ToString() {
			return _quoted ? JsonSerializer.Serialize(_value) : _value;
		}
	}
}
