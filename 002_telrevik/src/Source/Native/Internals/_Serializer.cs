/*
 * Converts values to and from JSON text for the native bridge. _Serialize walks a value
 * recursively through _Write, which picks a form by runtime type in a fixed order of checks.
 * _Deserialize runs a small recursive-descent _Reader over the text, and objects that carry a "_t"
 * key are turned back into Unity structs, NSRange or cached wrappers by _FromTagged. References
 * find their wrapper type by short C# name through a table that _RefType builds once under a lock.
 * Plain numbers come back as double, so callers convert them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.Utils;
using UnityEngine;

namespace TELREVIK.iOS.Native.Internals {
	/// <summary>
	/// The one format (JSON) in which values cross to and from the native side.
	/// null, strings, bools and numbers are JSON values; arrays and lists are JSON arrays; dictionaries are JSON objects;
	/// Rect, Vector2, Size, Matrix4x4 and NSRange are JSON objects tagged by "_t"; native objects are
	/// {"_t":"ref","class":"C# type name","uuid":"..."}.
	/// </summary>
	public static class _Serializer {
		/// <summary>
		/// Invariant culture keeps '.' as the decimal separator whatever the device locale, so 1.5
		/// is never written or parsed as "1,5".
		/// </summary>
		static readonly CultureInfo _inv = CultureInfo.InvariantCulture;
		static readonly object _refTypesLock = new object();
		/// <summary>
		/// Built on first use by _RefType and read only while _refTypesLock is held.
		/// </summary>
		static Dictionary<string, Type> _refTypes;

		#region Serialize
		/// <summary>
		/// Returns the JSON text of value.
		/// </summary>
		public static string _Serialize(object value) {
			var sb = new StringBuilder();
			_Write(sb, value);
			return sb.ToString();
		}

		/// <summary>
		/// The order of checks matters: IDictionary is tested before IEnumerable so a dictionary
		/// becomes a JSON object rather than an array of entries, and string is tested first so it
		/// is not written as an array of chars.
		/// </summary>
		static void _Write(StringBuilder sb, object value) {
			if (value == null) {
				sb.Append("null");
			} else if (value is string) {
				_WriteString(sb, (string)value);
			} else if (value is bool) {
				sb.Append((bool)value ? "true" : "false");
			} else if (value is char) {
				_WriteString(sb, value.ToString());
			} else if (value is Enum) {
				// Enums are written as their underlying number, e.g. a member with value 3 becomes
				// 3.
				sb.Append(Convert.ToInt64(value, _inv).ToString(_inv));
			} else if (value is float) {
				// "R" gives round-trip text; formatting the float itself writes 0.1f as 0.1
				// instead of the widened double's longer digits.
				_WriteNumber(sb, (double)(float)value, ((float)value).ToString("R", _inv));
			} else if (value is double) {
				_WriteNumber(sb, (double)value, ((double)value).ToString("R", _inv));
			} else if (value is int || value is uint || value is long || value is ulong || value is short || value is ushort || value is byte || value is sbyte || value is decimal) {
				sb.Append(Convert.ToString(value, _inv));
			} else if (value is _IosBaseClass) {
				var obj = (_IosBaseClass)value;
				// A wrapper with no native object is written as null, not as a reference.
				if (obj.Uuid == null) {
					sb.Append("null");
				} else {
					sb.Append("{\"_t\":\"ref\",\"class\":");
					// The short type name is what _RefType looks up when the reference is read
					// back.
					_WriteString(sb, obj.GetType().Name);
					sb.Append(",\"uuid\":");
					_WriteString(sb, obj.Uuid);
					sb.Append("}");
				}
			} else if (value is Rect) {
				var r = (Rect)value;
				sb.Append("{\"_t\":\"Rect\",\"x\":");
				_Write(sb, r.x);
				sb.Append(",\"y\":");
				_Write(sb, r.y);
				sb.Append(",\"width\":");
				_Write(sb, r.width);
				sb.Append(",\"height\":");
				_Write(sb, r.height);
				sb.Append("}");
			} else if (value is Vector2) {
				var v = (Vector2)value;
				sb.Append("{\"_t\":\"Vector2\",\"x\":");
				_Write(sb, v.x);
				sb.Append(",\"y\":");
				_Write(sb, v.y);
				sb.Append("}");
			} else if (value is Size) {
				var s = (Size)value;
				sb.Append("{\"_t\":\"Size\",\"width\":");
				_Write(sb, s.width);
				sb.Append(",\"height\":");
				_Write(sb, s.height);
				sb.Append("}");
			} else if (value is Matrix4x4) {
				var m = (Matrix4x4)value;
				sb.Append("{\"_t\":\"Matrix4x4\",\"m\":[");
				// Writes row-major, index row*4+col, the same order _FromTagged reads with m[i /
				// 4, i % 4].
				for (int row = 0; row < 4; row++) {
					for (int col = 0; col < 4; col++) {
						// row + col is 0 only for the first element, so a comma goes before each
						// later one.
						if (row + col > 0) {
							sb.Append(",");
						}
						_Write(sb, m[row, col]);
					}
				}
				sb.Append("]}");
			} else if (value is NSRange) {
				var range = (NSRange)value;
				sb.Append("{\"_t\":\"NSRange\",\"location\":");
				_Write(sb, range.location);
				sb.Append(",\"length\":");
				_Write(sb, range.length);
				sb.Append("}");
			} else if (value is IDictionary) {
				sb.Append("{");
				bool first = true;
				foreach (DictionaryEntry entry in (IDictionary)value) {
					if (!first) {
						sb.Append(",");
					}
					first = false;
					// Keys are written as strings by invariant conversion, e.g. an int key 7
					// becomes "7".
					_WriteString(sb, Convert.ToString(entry.Key, _inv));
					sb.Append(":");
					_Write(sb, entry.Value);
				}
				sb.Append("}");
			} else if (value is IEnumerable) {
				sb.Append("[");
				bool first = true;
				foreach (object item in (IEnumerable)value) {
					if (!first) {
						sb.Append(",");
					}
					first = false;
					_Write(sb, item);
				}
				sb.Append("]");
			} else {
				throw new ArgumentException("TELREVIK: cannot serialize a value of type " + value.GetType().FullName);
			}
		}

		static void _WriteNumber(StringBuilder sb, double d, string text) {
			// JSON has no NaN or Infinity, so those values are written as null.
			if (double.IsNaN(d) || double.IsInfinity(d)) {
				sb.Append("null");
			} else {
				sb.Append(text);
			}
		}

		static void _WriteString(StringBuilder sb, string s) {
			sb.Append('"');
			foreach (char c in s) {
				switch (c) {
				case '"':
					sb.Append("\\\"");
					break;
				case '\\':
					sb.Append("\\\\");
					break;
				case '\n':
					sb.Append("\\n");
					break;
				case '\r':
					sb.Append("\\r");
					break;
				case '\t':
					sb.Append("\\t");
					break;
				case '\b':
					sb.Append("\\b");
					break;
				case '\f':
					sb.Append("\\f");
					break;
				default:
					if (c < ' ') {
						sb.Append("\\u").Append(((int)c).ToString("x4", _inv));
					} else {
						sb.Append(c);
					}
					break;
				}
			}
			sb.Append('"');
		}
		#endregion

		#region Deserialize
		/// <summary>
		/// Returns the value of the JSON text json: null (also for null or ""), string, bool, double, object[],
		/// Dictionary&lt;object,object&gt; (string keys), Rect, Vector2, Size, Matrix4x4, NSRange, or the wrapper of a
		/// native object. A value that is not a string is taken as already deserialized and returned as it is.
		/// </summary>
		public static object _Deserialize(object json) {
			// A non-string argument is returned as it is, so a value already parsed can be passed
			// again.
			var text = json as string;
			if (text == null) {
				return json;
			}
			if (text.Length == 0) {
				return null;
			}
			var reader = new _Reader(text);
			object value = reader.ReadValue();
			reader.SkipSpace();
			// Only whitespace may follow the value; "1 2" throws a FormatException.
			if (!reader.AtEnd) {
				throw reader.Error("text after the value");
			}
			return value;
		}

		static object _FromTagged(Dictionary<object, object> d) {
			var tag = d["_t"] as string;
			switch (tag) {
			case "ref":
				// Gives the existing wrapper for the uuid when there is one of a fitting type,
				// otherwise a new one, or null when none can be made.
				return _ObjectCache._Create(_RefType(d["class"] as string), d["uuid"] as string);
			case "Rect":
				return new Rect(_Float(d, "x"), _Float(d, "y"), _Float(d, "width"), _Float(d, "height"));
			case "Vector2":
				return new Vector2(_Float(d, "x"), _Float(d, "y"));
			case "Size":
				return new Size(_Float(d, "width"), _Float(d, "height"));
			case "NSRange":
				return new NSRange(Convert.ToUInt32(d["location"], _inv), Convert.ToUInt32(d["length"], _inv));
			case "Matrix4x4":
				var m = new Matrix4x4();
				// Expects an array of 16 numbers in row-major order, as _Write produces.
				var values = d["m"] as object[];
				for (int i = 0; i < 16; i++) {
					m[i / 4, i % 4] = Convert.ToSingle(values[i], _inv);
				}
				return m;
			default:
				// An unknown tag keeps the plain dictionary, "_t" entry included.
				return d;
			}
		}

		static float _Float(Dictionary<object, object> d, string key) {
			return Convert.ToSingle(d[key], _inv);
		}

		/// <summary>
		/// The wrapper type of a native object reference: the class by that name in TELREVIK.iOS.Native.*, else NSObject.
		/// </summary>
		static Type _RefType(string className) {
			lock (_refTypesLock) {
				if (_refTypes == null) {
					_refTypes = new Dictionary<string, Type>();
					// Scans the assembly once; types outside the TELREVIK.iOS.Native namespaces,
					// or not wrappers, are skipped.
					foreach (Type t in typeof(_IosBaseClass).Assembly.GetTypes()) {
						if (t.Namespace == null || !t.Namespace.StartsWith("TELREVIK.iOS.Native") || !typeof(_IosBaseClass).IsAssignableFrom(t)) {
							continue;
						}
						// When two types share a short name, a top-level type replaces a nested
						// one; otherwise the first one found stays.
						if (!_refTypes.ContainsKey(t.Name) || (_refTypes[t.Name].IsNested && !t.IsNested)) {
							_refTypes[t.Name] = t;
						}
					}
				}
				Type type;
				if (className != null && _refTypes.TryGetValue(className, out type)) {
					return type;
				}
				// A null or unknown class name falls back to NSObject, so the reference still
				// yields a wrapper.
				return typeof(NSObject);
			}
		}

		class _Reader {
			readonly string _s;
			int _i;

			public _Reader(string s) {
				_s = s;
				_i = 0;
			}

			public bool AtEnd {
				get {
					return _i >= _s.Length;
				}
			}

			public FormatException Error(string what) {
				return new FormatException("TELREVIK: bad JSON (" + what + " at " + _i + "): " + _s);
			}

			public void SkipSpace() {
				while (_i < _s.Length && char.IsWhiteSpace(_s[_i])) {
					_i++;
				}
			}

			public object ReadValue() {
				SkipSpace();
				if (AtEnd) {
					throw Error("no value");
				}
				char c = _s[_i];
				if (c == '{') {
					return ReadObject();
				}
				if (c == '[') {
					return ReadArray();
				}
				if (c == '"') {
					return ReadString();
				}
				// A leading '-' or digit starts a number; ReadNumber decides whether the text is
				// valid.
				if (c == '-' || (c >= '0' && c <= '9')) {
					return ReadNumber();
				}
				if (ReadWord("true")) {
					return true;
				}
				if (ReadWord("false")) {
					return false;
				}
				if (ReadWord("null")) {
					return null;
				}
				throw Error("unexpected '" + c + "'");
			}

			bool ReadWord(string word) {
				// Compares in place without taking a substring; near the end fewer characters
				// remain, so a cut-off word such as "tru" does not match.
				if (string.CompareOrdinal(_s, _i, word, 0, word.Length) == 0) {
					_i += word.Length;
					return true;
				}
				return false;
			}

			void Expect(char c) {
				SkipSpace();
				if (AtEnd || _s[_i] != c) {
					throw Error("'" + c + "' expected");
				}
				_i++;
			}

			object ReadObject() {
				var d = new Dictionary<object, object>();
				Expect('{');
				SkipSpace();
				// An empty object "{}" returns at once with no keys.
				if (!AtEnd && _s[_i] == '}') {
					_i++;
				} else {
					while (true) {
						SkipSpace();
						if (AtEnd || _s[_i] != '"') {
							throw Error("key expected");
						}
						string key = ReadString();
						Expect(':');
						// A repeated key keeps the last value read.
						d[key] = ReadValue();
						SkipSpace();
						if (!AtEnd && _s[_i] == ',') {
							_i++;
							continue;
						}
						Expect('}');
						break;
					}
				}
				// Tagged objects are converted only after all keys are read, so "_t" may appear at
				// any position.
				if (d.ContainsKey("_t")) {
					return _FromTagged(d);
				}
				return d;
			}

			object[] ReadArray() {
				var list = new List<object>();
				Expect('[');
				SkipSpace();
				if (!AtEnd && _s[_i] == ']') {
					_i++;
					return list.ToArray();
				}
				while (true) {
					list.Add(ReadValue());
					SkipSpace();
					if (!AtEnd && _s[_i] == ',') {
						_i++;
						continue;
					}
					Expect(']');
					return list.ToArray();
				}
			}

			string ReadString() {
				var sb = new StringBuilder();
				// Skips the opening quote that the caller has already checked.
				_i++;
				while (true) {
					if (AtEnd) {
						throw Error("unterminated string");
					}
					char c = _s[_i++];
					if (c == '"') {
						return sb.ToString();
					}
					if (c != '\\') {
						sb.Append(c);
						continue;
					}
					if (AtEnd) {
						throw Error("unterminated string");
					}
					c = _s[_i++];
					switch (c) {
					case 'n':
						sb.Append('\n');
						break;
					case 'r':
						sb.Append('\r');
						break;
					case 't':
						sb.Append('\t');
						break;
					case 'b':
						sb.Append('\b');
						break;
					case 'f':
						sb.Append('\f');
						break;
					case 'u':
						if (_i + 4 > _s.Length) {
							throw Error("bad \\u escape");
						}
						sb.Append((char)int.Parse(_s.Substring(_i, 4), NumberStyles.HexNumber, _inv));
						_i += 4;
						break;
					// Any other escaped character stands for itself, which covers \", \\ and \/.
					default:
						sb.Append(c);
						break;
					}
				}
			}

			double ReadNumber() {
				int start = _i;
				// Takes the longest run of number-like characters and lets double.TryParse judge
				// it, e.g. "12.5e3" gives 12500 while "1-2" fails, since a trailing sign is not
				// allowed.
				while (_i < _s.Length && "+-0123456789.eE".IndexOf(_s[_i]) >= 0) {
					_i++;
				}
				double d;
				if (!double.TryParse(_s.Substring(start, _i - start), NumberStyles.Float, _inv, out d)) {
					// Resets _i to where the number began so the error message reports that
					// position.
					_i = start;
					throw Error("bad number");
				}
				return d;
			}
		}
		#endregion
	}
}
