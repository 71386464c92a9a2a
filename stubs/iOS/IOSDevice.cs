// Stands in for the iOS device and the TELREVIK plug-in's native side: lib__Internal.so forwards every
// UP_* call here; this keeps the native objects, answers getters/setters/factories from what it was
// given, answers completion handlers through UnitySendMessage, and lets a host raise delegate events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json.Nodes;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;

namespace TELREVIK.Stubs.iOS {
	/// <summary>A native object on the stand-in device: uuid, class (the C# type name) and properties
	/// (every value as the string that crosses the glue: uuids, numbers, JSON of arrays/rects, ...).</summary>
	public sealed class NativeObject {
		public readonly string Uuid;
		public string Class;
		public readonly Dictionary<string, string> Props = new Dictionary<string, string>();
		internal NativeObject(string uuid, string cls) { Uuid = uuid; Class = cls; }

		/// <summary>A property by name (exact, else ignoring case), or null.</summary>
		public string this[string name] {
			get {
				string v;
				if (Props.TryGetValue(name, out v)) return v;
				foreach (var kv in Props) if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
				return null;
			}
			set { Props[name] = value; }
		}
		public override string ToString() { return Class + " " + Uuid; }
	}

	/// <summary>One UP_* call as the device sees it.</summary>
	public sealed class NativeCall {
		public string Entry, Class, Rest;
		public EntryInfo Info;
		public NativeObject Self;
		public readonly List<KeyValuePair<string, string>> Args = new List<KeyValuePair<string, string>>();
		/// <summary>Values for the completion handlers' arguments, by name (others get defaults of their kind).</summary>
		public readonly Dictionary<string, object> Reply = new Dictionary<string, object>();
		public string Arg(string name) { foreach (var a in Args) if (a.Key == name) return a.Value; return null; }
		/// <summary>The arguments other than the receiver, the class name and the callback ids.</summary>
		public IEnumerable<KeyValuePair<string, string>> Values {
			get { return Args.Where(a => a.Key != "objUuid" && a.Key != "className" && (Info == null || !Info.Callbacks.ContainsKey(a.Key))); }
		}
	}

	public static partial class IOSDevice {
		[DllImport("__Internal")]
		static extern void UP__SetDispatcher(IntPtr dispatch, IntPtr free);

		static readonly object s_lock = new object();
		static readonly Dictionary<string, NativeObject> s_objects = new Dictionary<string, NativeObject>();
		static readonly Dictionary<string, string> s_singletons = new Dictionary<string, string>();
		static readonly Dictionary<string, CallbackInfo> s_handlers = new Dictionary<string, CallbackInfo>(); // kept handler id -> what it reads
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		static bool s_started;
		static int s_lastId;

		/// <summary>Names of the UP_* entry points called, in order (for tests).</summary>
		public static readonly List<string> Calls = new List<string>();

		/// <summary>Connects lib__Internal.so to this device. Call once before using the bindings (the host
		/// also sets Application.platform to iPhone so that the bindings talk to the device).</summary>
		public static unsafe void Start() {
			lock (s_lock) {
				if (s_started) return;
				UP__SetDispatcher((IntPtr)(delegate* unmanaged<IntPtr, int, IntPtr, IntPtr, IntPtr>)&Dispatch,
				                  (IntPtr)(delegate* unmanaged<IntPtr, void>)&Free);
				s_started = true;
			}
		}

		/// <summary>Forgets every native object, singleton, sent datum and call (the glue stays connected).</summary>
		public static void Reset() {
			lock (s_lock) {
				s_objects.Clear(); s_singletons.Clear(); s_handlers.Clear(); Calls.Clear();
				SentData.Clear(); s_reportedScores.Clear(); s_observers.Clear();
			}
		}

		public static IEnumerable<NativeObject> Objects { get { lock (s_lock) return s_objects.Values.ToList(); } }

		/// <summary>The native object of a wrapper, a NativeObject or a uuid; null when there is none.</summary>
		public static NativeObject Find(object objOrUuid) {
			if (objOrUuid is NativeObject) return (NativeObject)objOrUuid;
			string uuid = objOrUuid is _IosBaseClass ? ((_IosBaseClass)objOrUuid).Uuid : objOrUuid as string;
			NativeObject o;
			lock (s_lock) return uuid != null && s_objects.TryGetValue(uuid, out o) ? o : null;
		}

		/// <summary>Makes a native object of class cls (a C# type name, e.g. "GKPlayer").</summary>
		public static NativeObject NewObject(string cls) {
			lock (s_lock) {
				var o = new NativeObject(cls + "-" + (++s_lastId).ToString(Inv), cls);
				s_objects[o.Uuid] = o;
				return o;
			}
		}

		[UnmanagedCallersOnly]
		static void Free(IntPtr p) { Marshal.FreeCoTaskMem(p); }

		[UnmanagedCallersOnly]
		static IntPtr Dispatch(IntPtr entry, int argc, IntPtr names, IntPtr values) {
			string name = Marshal.PtrToStringUTF8(entry);
			try {
				var call = new NativeCall { Entry = name };
				for (int i = 0; i < argc; i++)
					call.Args.Add(new KeyValuePair<string, string>(Marshal.PtrToStringUTF8(Marshal.ReadIntPtr(names, i * IntPtr.Size)),
					                                                Marshal.PtrToStringUTF8(Marshal.ReadIntPtr(values, i * IntPtr.Size))));
				string result = Handle(call);
				return result == null ? IntPtr.Zero : Marshal.StringToCoTaskMemUTF8(result);
			} catch (Exception e) {
				Console.Error.WriteLine("iOS device stand-in: " + name + " failed: " + e);
				return IntPtr.Zero;
			}
		}

		/// <summary>Answers one UP_* call (what lib__Internal.so forwards); on a platform other than the iPhone,
		/// nothing, as an absent native library would.</summary>
		public static string Handle(NativeCall call) {
			if (Application.platform != RuntimePlatform.IPhonePlayer && call.Entry != "UP_CoreXT_isLicensed") { // the licence answer stays unlicensed
				Console.Error.WriteLine("iOS device stand-in: there is no iOS device on this platform (" + Application.platform + "); " + call.Entry + " gets nothing");
				return null;
			}
			lock (s_lock) {
				Calls.Add(call.Entry);
				DeviceTable.Entries.TryGetValue(call.Entry, out call.Info);
				string rest = call.Entry.StartsWith("UP_") ? call.Entry.Substring(3) : call.Entry;
				int us = rest.IndexOf('_');
				call.Class = us < 0 ? rest : rest.Substring(0, us);
				call.Rest = us < 0 ? "" : rest.Substring(us + 1);
				call.Self = Find(call.Arg("objUuid"));
				Func<NativeCall, string> special;
				string result = s_special.TryGetValue(call.Entry, out special) ? special(call) : Generic(call);
				if (call.Info != null) {
					foreach (var cb in call.Info.Callbacks) {
						string id = call.Arg(cb.Key);
						if (string.IsNullOrEmpty(id)) continue;
						if (cb.Key == "completionHandler") { Send(id, BuildArgs(cb.Value, call, call.Reply)); continue; }
						// a handler the device keeps (set_…handler, set_inviteHandler, reachableHandler): for Raise
						s_handlers[id] = cb.Value;
						if (call.Self != null) call.Self[call.Rest.StartsWith("set_") ? call.Rest.Substring(4) : cb.Key] = id;
					}
				}
				return result;
			}
		}

		// ---- generic rules, by entry-point name UP_<Class>_<rest> ----

		static string Generic(NativeCall call) {
			string rest = call.Rest, ret = call.Info != null ? call.Info.Ret : "string";
			if (rest.StartsWith("alloc_init")) {
				string cls = call.Arg("className") ?? call.Class;
				if (cls.StartsWith("UP_")) cls = cls.Substring(3);
				return Hold(NewObject(cls), call, rest.Substring("alloc_init".Length)).Uuid;
			}
			if (rest.StartsWith("set_") && call.Self != null && call.Args.Count == 2) {
				call.Self[rest.Substring(4)] = call.Args[1].Value;
				return null;
			}
			if (rest.StartsWith("get_") && call.Self != null) return Get(call.Self, rest.Substring(4), call);
			if (call.Self != null && ret != "void" && !call.Values.Any()) return Get(call.Self, rest, call); // e.g. CIImage extent
			if (ret == "void") {
				if (call.Self != null) foreach (var a in call.Values) call.Self[a.Key] = a.Value;
				return null;
			}
			string kind = call.Info != null ? call.Info.Result : null;
			if (kind != null && kind.StartsWith("obj:")) {
				string cls = kind.Substring(4), uuid;
				if (call.Self == null && !call.Args.Any()) { // class factory: sharedMatchmaker, localPlayer, ...
					if (!s_singletons.TryGetValue(call.Entry, out uuid) || Find(uuid) == null)
						s_singletons[call.Entry] = uuid = DeviceTable.IsCreatable(cls) ? NewObject(cls).Uuid : "";
					return uuid;
				}
				return DeviceTable.IsCreatable(cls) ? Hold(NewObject(cls), call, rest).Uuid : "";
			}
			return ret == "bool" ? "true" : Empty(ret == "string" ? kind : ret, null, call);
		}

		/// <summary>Stores the call's values on o under their parameter names and, when they match one to
		/// one, under the selector parts' names too (initWithLeaderboardIdentifier:forPlayer: -> leaderboardIdentifier, player).</summary>
		static NativeObject Hold(NativeObject o, NativeCall call, string selector) {
			var values = call.Values.ToList();
			var parts = selector.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(p => {
					int w = p.IndexOf("With", StringComparison.Ordinal);
					if (w >= 0 && w + 4 < p.Length) p = p.Substring(w + 4);
					foreach (var prep in new[] { "with", "for", "to", "in", "at", "from", "and", "by", "of" })
						if (p.Length > prep.Length && p.StartsWith(prep) && char.IsUpper(p[prep.Length])) { p = p.Substring(prep.Length); break; }
					return char.ToLowerInvariant(p[0]) + p.Substring(1);
				}).ToList();
			for (int i = 0; i < values.Count; i++) {
				o[values[i].Key] = values[i].Value;
				if (parts.Count == values.Count) o[parts[i]] = values[i].Value;
			}
			return o;
		}

		/// <summary>A property: what a setter or initialiser gave, else a default of its kind (a new object of
		/// the right class for object properties the binding wraps; kept, so the next get answers the same).</summary>
		static string Get(NativeObject o, string prop, NativeCall call) {
			string v = o[prop];
			if (v != null) return v;
			string ret = call.Info != null ? call.Info.Ret : "string";
			string kind = ret == "string" ? (call.Info != null ? call.Info.Result : "string") : ret;
			if (kind != null && kind.StartsWith("obj:")) {
				string cls = kind.Substring(4);
				return o[prop] = DeviceTable.IsCreatable(cls) ? NewObject(cls).Uuid : "";
			}
			if (kind == "array") return o[prop] = Empty(kind, prop, call);
			return Empty(kind, prop, call);
		}

		/// <summary>The default value of a kind: "" for strings and objects, 0, false, [] (or one new object
		/// when the name says which class: "players" -> GKPlayer), {}, zero Rect/Vector2/Size/...</summary>
		static string Empty(string kind, string name, NativeCall call) {
			switch (kind) {
				case null: case "string": return "";
				case "bool": return "false";
				case "int": case "uint": case "long": case "ulong": case "float": case "double": return "0";
				case "array":
					string cls = ElementClass(name, call);
					return cls == null ? "[]" : "[" + Ref(NewObject(cls)) + "]";
				case "dict": return "{}";
				case "Rect": return RectJson(0, 0, 0, 0);
				case "Vector2": return "{\"_t\":\"Vector2\",\"x\":0,\"y\":0}";
				case "Size": return "{\"_t\":\"Size\",\"width\":0,\"height\":0}";
				case "NSRange": return "{\"_t\":\"NSRange\",\"location\":0,\"length\":0}";
				case "Matrix4x4": return "{\"_t\":\"Matrix4x4\",\"m\":[1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1]}";
				case "json": return "null";
			}
			if (kind.StartsWith("enum:")) return "0";
			return "";
		}

		/// <summary>The class an array named e.g. "players", "matches", "leaderboardSets" holds, or null.</summary>
		static string ElementClass(string name, NativeCall call) {
			if (string.IsNullOrEmpty(name) || !name.EndsWith("s") || name.EndsWith("IDs") || name.EndsWith("Identifiers")) return null;
			string one = name.EndsWith("ies") ? name.Substring(0, name.Length - 3) + "y"
				: name.EndsWith("ches") || name.EndsWith("xes") || name.EndsWith("sses") ? name.Substring(0, name.Length - 2)
				: name.Substring(0, name.Length - 1);
			one = char.ToUpperInvariant(one[0]) + one.Substring(1);
			var found = DeviceTable.Bases.Keys.Where(c => c.EndsWith(one) && DeviceTable.IsCreatable(c)).OrderBy(c => c.Length).ToList();
			string own = call != null ? (call.Self != null ? call.Self.Class : call.Class) : null;
			return found.Contains(own) ? own : found.FirstOrDefault();
		}

		// ---- callbacks ----

		/// <summary>The arguments of a callback by the names its helper reads: given values first, then
		/// defaults of their kind (a new object of the class, "" for errors, [] ...).</summary>
		static Dictionary<object, object> BuildArgs(CallbackInfo cb, NativeCall call, IDictionary<string, object> given) {
			var args = new Dictionary<object, object>();
			foreach (var a in cb.Args) {
				object v;
				if (given != null && given.TryGetValue(a.Name, out v)) { args[a.Name] = ArgValue(v, a.Kind); continue; }
				if (a.Kind.StartsWith("obj:")) {
					string cls = a.Kind.Substring(4);
					var passed = call == null ? null : call.Values.Select(x => Find(x.Value)).FirstOrDefault(o => o != null && o.Class == cls)
						?? (call.Self != null ? Find(call.Self[a.Name]) : null); // e.g. loadMatchData -> the match's matchData
					args[a.Name] = cls == "NSError" ? "" : passed != null ? passed.Uuid
						: call != null && call.Self != null && call.Self.Class == cls ? call.Self.Uuid
						: DeviceTable.IsCreatable(cls) ? NewObject(cls).Uuid : "";
				} else if (a.Kind == "bool") args[a.Name] = false;
				else if (a.Kind == "int" || a.Kind.StartsWith("enum:")) args[a.Name] = 0;
				else if (a.Kind == "string") args[a.Name] = (call != null && call.Self != null ? call.Self[a.Name] : null) ?? "";
				else args[a.Name] = Empty(a.Kind, a.Name, call);
			}
			return args;
		}

		/// <summary>A value as it crosses to a callback: objects by uuid, enums/ints as int, bools as bool,
		/// strings as they are, anything else serialized.</summary>
		static object ArgValue(object v, string kind) {
			if (v == null) return kind == "string" || kind.StartsWith("obj:") ? "" : null;
			if (v is NativeObject) return ((NativeObject)v).Uuid;
			if (v is _IosBaseClass) return ((_IosBaseClass)v).Uuid ?? "";
			if (v is string || v is bool) return v;
			if (v is Enum || v is int || v is uint || v is long || v is short || v is byte) return Convert.ToInt32(v, Inv);
			if (v is IEnumerable && !(v is IDictionary)) {
				var list = new List<object>();
				foreach (var x in (IEnumerable)v) list.Add(x is NativeObject ? new JsonRefHolder((NativeObject)x) : x);
				if (list.Any(x => x is JsonRefHolder)) return "[" + string.Join(",", list.Select(x => x is JsonRefHolder ? Ref(((JsonRefHolder)x).Obj) : _Serializer._Serialize(x))) + "]";
				return _Serializer._Serialize(list);
			}
			return _Serializer._Serialize(v);
		}

		sealed class JsonRefHolder { public readonly NativeObject Obj; public JsonRefHolder(NativeObject o) { Obj = o; } }

		/// <summary>Calls back through Unity's UnitySendMessage to the receiver CoreXT._Init made (delivered at the next frame).</summary>
		static void Send(string id, Dictionary<object, object> args) {
			var msg = new Dictionary<object, object> { { "id", id }, { "args", args } };
			UnityHost.UnitySendMessage("TELREVIK", "_OnCallback", _Serializer._Serialize(msg));
		}

		// ---- test hooks ----

		/// <summary>Raises a delegate/listener/handler method as the device would: method is an Objective-C
		/// selector ("match:didReceiveData:fromPlayer:") or a handler property ("playerStateUpdateHandler").
		/// The handler is looked up on target (a wrapper, NativeObject or uuid), else on the objects its
		/// properties name (its delegate, data receive handler, ...), else (or when target is null) on every
		/// object that has it. args are the callback's arguments in order (wrappers, strings, enums, bools,
		/// arrays); missing ones get defaults. Void handlers are called through UnitySendMessage (step a frame);
		/// a handler with a return value is called at once and its value returned (for the last object raised).</summary>
		public static object Raise(object target, string method, params object[] args) {
			lock (s_lock) {
				var hits = Handlers(Find(target), method);
				if (hits.Count == 0) throw new InvalidOperationException("iOS device stand-in: no handler '" + method + "' is set" + (target != null ? " on or for " + Find(target) : ""));
				object result = null;
				foreach (var hit in hits) {
					string id = hit.Key[hit.Value];
					var cb = s_handlers[id];
					var given = new Dictionary<string, object>();
					for (int i = 0; i < args.Length && i < cb.Args.Count; i++) given[cb.Args[i].Name] = args[i];
					var built = BuildArgs(cb, null, given);
					if (cb.Returns) {
						var r = _CallbackCache._Call(id, built.ToDictionary(kv => (string)kv.Key, kv => kv.Value));
						result = r is string ? _Serializer._Deserialize((string)r) : r;
					} else {
						Send(id, built);
					}
				}
				return result;
			}
		}

		static List<KeyValuePair<NativeObject, string>> Handlers(NativeObject target, string method) {
			string prop = method.Contains(":") ? "_" + method.Replace(':', '_') + "_handler" : method;
			if (!method.Contains(":") && s_objects.Values.Any(o => o["_" + method + "_handler"] != null)) prop = "_" + method + "_handler"; // a no-argument selector (participantID)
			Func<NativeObject, bool> has = o => !string.IsNullOrEmpty(o[prop]) && s_handlers.ContainsKey(o[prop]);
			var hits = new List<NativeObject>();
			if (target != null) {
				if (has(target)) hits.Add(target);
				else hits.AddRange(target.Props.Values.Select(Find).Where(o => o != null && has(o)).Distinct());
			}
			if (hits.Count == 0) hits.AddRange(s_objects.Values.Where(has));
			return hits.Select(o => new KeyValuePair<NativeObject, string>(o, prop)).ToList();
		}

		// ---- JSON helpers ----

		internal static string Ref(NativeObject o) {
			return "{\"_t\":\"ref\",\"class\":" + _Serializer._Serialize(o.Class) + ",\"uuid\":" + _Serializer._Serialize(o.Uuid) + "}";
		}

		internal static string RectJson(double x, double y, double w, double h) {
			return string.Format(Inv, "{{\"_t\":\"Rect\",\"x\":{0},\"y\":{1},\"width\":{2},\"height\":{3}}}", x, y, w, h);
		}

		/// <summary>The native objects a serialized array of references names.</summary>
		internal static List<NativeObject> Refs(string json) {
			var list = new List<NativeObject>();
			if (string.IsNullOrEmpty(json)) return list;
			var arr = JsonNode.Parse(json) as JsonArray;
			if (arr != null) foreach (var n in arr) { var o = n is JsonObject ? Find((string)n["uuid"]) : null; if (o != null) list.Add(o); }
			return list;
		}

		internal static List<string> Strings(string json) {
			var arr = string.IsNullOrEmpty(json) ? null : JsonNode.Parse(json) as JsonArray;
			return arr == null ? new List<string>() : arr.Select(n => n == null ? null : n.ToString()).ToList();
		}

		internal static double[] RectOf(string json) {
			var r = string.IsNullOrEmpty(json) ? null : JsonNode.Parse(json) as JsonObject;
			if (r == null) return new double[4];
			return new[] { (double)r["x"], (double)r["y"], (double)r["width"], (double)r["height"] };
		}
	}
}
