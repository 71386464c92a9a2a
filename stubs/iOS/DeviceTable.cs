// Stands in for the TELREVIK plug-in's native side on the iOS device: reads the table that gen_glue.py
// generates from the bindings (each UP_* entry point's parameters, result kind and completion handlers).
using System.Collections.Generic;
using System.Text.Json;

namespace TELREVIK.Stubs.iOS {
	/// <summary>One argument that a binding's callback helper reads: args["Name"], turned into Kind
	/// ("obj:GKPlayer", "enum:GKPlayerConnectionState", "array", "dict", "Rect", "bool", "int", "string", ...).</summary>
	public sealed class CallbackArg {
		public string Name, Kind;
	}

	/// <summary>The callback helper a binding passes to _CallbackCache._Add for one parameter.</summary>
	public sealed class CallbackInfo {
		public string Helper;
		public List<CallbackArg> Args = new List<CallbackArg>();
		public bool Returns;
	}

	public sealed class EntryInfo {
		public string Name, Ret, Result;
		public List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();
		public Dictionary<string, CallbackInfo> Callbacks = new Dictionary<string, CallbackInfo>();
	}

	internal static partial class DeviceTable {
		internal static readonly Dictionary<string, EntryInfo> Entries = new Dictionary<string, EntryInfo>();
		internal static readonly Dictionary<string, string> Bases = new Dictionary<string, string>();
		internal static readonly HashSet<string> Abstract = new HashSet<string>();

		static DeviceTable() {
			using (var doc = JsonDocument.Parse(Json)) {
				foreach (var e in doc.RootElement.GetProperty("entries").EnumerateObject()) {
					var info = new EntryInfo { Name = e.Name, Ret = e.Value.GetProperty("ret").GetString() };
					JsonElement v;
					if (e.Value.TryGetProperty("result", out v)) info.Result = v.GetString();
					foreach (var p in e.Value.GetProperty("params").EnumerateArray())
						info.Params.Add(new KeyValuePair<string, string>(p[0].GetString(), p[1].GetString()));
					if (e.Value.TryGetProperty("callbacks", out v)) {
						foreach (var cb in v.EnumerateObject()) {
							var ci = new CallbackInfo { Helper = cb.Value.GetProperty("helper").GetString(), Returns = cb.Value.GetProperty("returns").GetBoolean() };
							foreach (var a in cb.Value.GetProperty("args").EnumerateArray())
								ci.Args.Add(new CallbackArg { Name = a[0].GetString(), Kind = a[1].GetString() });
							info.Callbacks[cb.Name] = ci;
						}
					}
					Entries[e.Name] = info;
				}
				foreach (var c in doc.RootElement.GetProperty("classes").EnumerateObject()) {
					Bases[c.Name] = c.Value.GetProperty("base").GetString();
					if (c.Value.GetProperty("abstract").GetBoolean()) Abstract.Add(c.Name);
				}
			}
		}

		/// <summary>True for classes the device can hand out as plain objects (not abstract, not a protocol
		/// implemented on the C# side).</summary>
		internal static bool IsCreatable(string cls) {
			if (cls == null || !Bases.ContainsKey(cls) || Abstract.Contains(cls)) return false;
			for (string c = cls; c != null && c.Length > 0; c = Bases.TryGetValue(c, out var b) ? b : null) {
				if (c == "_IosBaseDelegate") return false;
				if (c == "NSObject" || c == "_IosBaseClass") return true;
			}
			return false;
		}
	}
}
