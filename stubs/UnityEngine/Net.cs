// Stand-in for the Unity engine (UnityEngine): WWW (real HTTP through HttpClient, hosts remapped by UnityHost.WwwHostMap) and AndroidJavaClass/AndroidJavaObject (dispatched to classes registered with UnityHost.RegisterJavaClass).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>An HTTP request that runs in the background; a coroutine yielding it resumes when it is done.</summary>
    public sealed class WWW
    {
        /// <summary>
        /// Unity's WWW has no timeout, but this stub's shared client ends any request after 30
        /// seconds and reports it through error.
        /// </summary>
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task m_task;
        volatile bool m_done;
        byte[] m_bytes = new byte[0];
        string m_error;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Hashtable headers)
        {
            this.url = url;
            var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, Remap(url));
            if (postData != null) req.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (DictionaryEntry h in headers)
                {
                    string k = Convert.ToString(h.Key), v = Convert.ToString(h.Value);
                    if (!req.Headers.TryAddWithoutValidation(k, v) && req.Content != null) req.Content.Headers.TryAddWithoutValidation(k, v);
                }
            m_task = Run(req);
        }

        static string Remap(string url)
        {
            var b = new UriBuilder(url);
            string to;
            Dictionary<string, string> map = UnityHost.WwwHostMap;
            // Unity sends the request to the URL as given. This stub first looks up "host:port"
            // and then the bare host in the map, and the target may name a port after its last
            // colon.
            if (map != null && (map.TryGetValue(b.Host + ":" + b.Port, out to) || map.TryGetValue(b.Host, out to)))
            {
                int colon = to.LastIndexOf(':');
                if (colon > 0) { b.Host = to.Substring(0, colon); b.Port = int.Parse(to.Substring(colon + 1)); }
                else b.Host = to;
            }
            return b.Uri.AbsoluteUri;
        }

        async Task Run(HttpRequestMessage req)
        {
            try
            {
                using (HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false))
                {
                    m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            finally { m_done = true; }
        }

        internal void Wait(int milliseconds) { try { m_task.Wait(milliseconds); } catch (AggregateException) { } }

        internal string url { get; private set; }
        public bool isDone { get { return m_done; } }
        /// <summary>Null on success, else "404 Not Found" or the connection error.</summary>
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public string text { get { return m_done ? Encoding.UTF8.GetString(m_bytes) : ""; } }
    }

    /// <summary>A Java object: wraps the C# object (or type) that stands in for it; passed to a stand-in method, it arrives as that C# object.</summary>
    public class AndroidJavaObject
    {
        internal readonly Type m_type;
        internal readonly object m_instance;

        internal AndroidJavaObject(Type type, object instance) { m_type = type; m_instance = instance; }

        internal static AndroidJavaObject Wrap(object value)
        {
            if (value == null || value is AndroidJavaObject) return (AndroidJavaObject)value;
            return new AndroidJavaObject(value.GetType(), value);
        }

        internal static Type Lookup(string className)
        {
            Type t = UnityHost.JavaClass(className);
            // An unregistered class throws a plain Exception here, where Unity throws
            // AndroidJavaException with a message of this form.
            if (t == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
            return t;
        }


        protected object Invoke(bool isStatic, string methodName, object[] args)
        {
            if (args == null) args = new object[0];
            BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            foreach (MethodInfo m in m_type.GetMethods(flags))
            {
                if (m.Name != methodName) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length != args.Length) continue;
                object[] conv = new object[args.Length];
                bool ok = true;
                for (int i = 0; i < ps.Length && ok; i++) ok = TryConvert(args[i], ps[i].ParameterType, out conv[i]);
                if (!ok) continue;
                try { return m.Invoke(isStatic ? null : m_instance, conv); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
            throw new Exception("java.lang.NoSuchMethodError: no method with name='" + methodName + "' (" + args.Length + " args) in class " + m_type.FullName);
        }

        static bool TryConvert(object a, Type target, out object result)
        {
            result = a;
            if (a == null) return !target.IsValueType;
            if (a is AndroidJavaObject && !typeof(AndroidJavaObject).IsAssignableFrom(target))
            {
                // A Java object reaches a stand-in parameter typed otherwise as the C# object behind it.
                object inner = ((AndroidJavaObject)a).m_instance;
                if (inner == null ? target.IsValueType : !target.IsInstanceOfType(inner)) return false;
                result = inner;
                return true;
            }
            if (target.IsInstanceOfType(a)) return true;
            if (target.IsPrimitive && a is IConvertible && a.GetType().IsPrimitive)
            {
                try { result = Convert.ChangeType(a, target); return true; } catch { return false; }
            }
            return false;
        }

        protected object ReadField(bool isStatic, string fieldName)
        {
            BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            object target = isStatic ? null : m_instance;
            FieldInfo f = m_type.GetField(fieldName, flags);
            if (f != null) return f.GetValue(target);
            PropertyInfo p = m_type.GetProperty(fieldName, flags);
            if (p != null) return p.GetValue(target);
            throw new Exception("java.lang.NoSuchFieldError: no field with name='" + fieldName + "' in class " + m_type.FullName);
        }

        protected static T Result<T>(object r)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)Wrap(r);
            if (r == null) return default(T);
            if (r is T) return (T)r;
            if (r is AndroidJavaObject && ((AndroidJavaObject)r).m_instance is T) return (T)((AndroidJavaObject)r).m_instance;
            return (T)Convert.ChangeType(r, typeof(T));
        }

        public void CallStatic(string methodName, params object[] args) { Invoke(true, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(Invoke(true, methodName, args)); }
        public T GetStatic<T>(string fieldName) { return Result<T>(ReadField(true, fieldName)); }
    }

    /// <summary>A Java class: CallStatic/GetStatic reach the public static members of the type registered under that name.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Lookup(className), null) { }
    }
}
