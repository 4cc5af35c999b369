// Replacement for the SimpleJSON plug-in: JSON nodes with indexers and implicit conversions; parsing and writing go through System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		// A missing key or item reads as 0 / "" / false.
		public virtual JSONNode this[string key] {
			get { return new JSONMissing(); }
			set { throw new InvalidOperationException("* JSON: " + GetType().Name + " has no keys"); }
		}

		public virtual JSONNode this[int index] {
			get { return new JSONMissing(); }
		}

		public virtual int Count { get { return 0; } }

		public virtual void Add(JSONNode node)
		{
			throw new InvalidOperationException("* JSON: can't add to " + GetType().Name);
		}

		public virtual JSONArray AsArray { get { return this as JSONArray; } }
		public virtual string Value { get { return ""; } }

		public float AsFloat { get { return (float)AsDouble; } }
		public int AsInt { get { return (int)AsDouble; } }

		public virtual double AsDouble {
			get {
				double d;
				return double.TryParse(Value, NumberStyles.Float, Inv, out d) ? d : 0;
			}
		}

		public virtual bool AsBool {
			get {
				bool b;
				return bool.TryParse(Value, out b) ? b : AsDouble != 0;
			}
		}

		public static implicit operator JSONNode(string s) { return new JSONValue(s); }
		public static implicit operator JSONNode(float f) { return new JSONValue(f); }
		public static implicit operator JSONNode(double d) { return new JSONValue(d); }
		public static implicit operator JSONNode(int i) { return new JSONValue(i); }
		public static implicit operator JSONNode(bool b) { return new JSONValue(b); }
		public static implicit operator string(JSONNode n) { return n is null ? null : n.Value; }
		public static implicit operator float(JSONNode n) { return n is null ? 0 : n.AsFloat; }
		public static implicit operator double(JSONNode n) { return n is null ? 0 : n.AsDouble; }
		public static implicit operator int(JSONNode n) { return n is null ? 0 : n.AsInt; }
		public static implicit operator bool(JSONNode n) { return n is null ? false : n.AsBool; }

		public static JSONNode Parse(string text)
		{
			using (JsonDocument doc = JsonDocument.Parse(text)) {
				return FromElement(doc.RootElement);
			}
		}

		static JSONNode FromElement(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var obj = new JSONObject();
				foreach (JsonProperty p in e.EnumerateObject())
					obj[p.Name] = FromElement(p.Value);
				return obj;
			case JsonValueKind.Array:
				var arr = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray())
					arr.Add(FromElement(item));
				return arr;
			case JsonValueKind.String: return new JSONValue(e.GetString());
			case JsonValueKind.Number:
				long l;
				return e.TryGetInt64(out l) ? new JSONValue(l) : new JSONValue(e.GetDouble());
			case JsonValueKind.True: return new JSONValue(true);
			case JsonValueKind.False: return new JSONValue(false);
			default: return new JSONValue((object)null);
			}
		}

		public override string ToString()
		{
			using (var stream = new MemoryStream()) {
				using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) {
					Write(writer);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		internal abstract void Write(Utf8JsonWriter writer);
	}

	public class JSONObject : JSONNode
	{
		readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

		public override JSONNode this[string key] {
			get {
				JSONNode node;
				return items.TryGetValue(key, out node) ? node : new JSONMissing();
			}
			set { items[key] = value ?? new JSONValue((object)null); }
		}

		public override int Count { get { return items.Count; } }

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			foreach (KeyValuePair<string, JSONNode> item in items) {
				writer.WritePropertyName(item.Key);
				item.Value.Write(writer);
			}
			writer.WriteEndObject();
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index] {
			get { return index >= 0 && index < items.Count ? items[index] : new JSONMissing(); }
		}

		public override int Count { get { return items.Count; } }

		public override void Add(JSONNode node)
		{
			items.Add(node ?? new JSONValue((object)null));
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartArray();
			foreach (JSONNode item in items)
				item.Write(writer);
			writer.WriteEndArray();
		}
	}

	/// <summary>
	/// A string, number, bool or null.
	/// </summary>
	public class JSONValue : JSONNode
	{
		readonly object value;

		public JSONValue(object value) { this.value = value; }

		public override string Value {
			get {
				if (value is float)
					return ((float)value).ToString("R", CultureInfo.InvariantCulture);
				if (value is double)
					return ((double)value).ToString("R", CultureInfo.InvariantCulture);
				if (value is bool)
					return (bool)value ? "true" : "false";
				return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		public override double AsDouble {
			get {
				if (value is float || value is double || value is int || value is long)
					return Convert.ToDouble(value, CultureInfo.InvariantCulture);
				if (value is bool)
					return (bool)value ? 1 : 0;
				return base.AsDouble;
			}
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			if (value is string) writer.WriteStringValue((string)value);
			else if (value is float) writer.WriteNumberValue((float)value);
			else if (value is double) writer.WriteNumberValue((double)value);
			else if (value is int) writer.WriteNumberValue((int)value);
			else if (value is long) writer.WriteNumberValue((long)value);
			else if (value is bool) writer.WriteBooleanValue((bool)value);
			else writer.WriteNullValue();
		}
	}

	/// <summary>
	/// What a missing key gives: reads as empty, an empty array included.
	/// </summary>
	public class JSONMissing : JSONNode
	{
		public override JSONArray AsArray { get { return new JSONArray(); } }

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteNullValue();
		}
	}
}
