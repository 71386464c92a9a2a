/*
 * Wraps a native Core Image rendering context, made by plain allocation, bound to an EAGLContext,
 * or configured by an options dictionary. Objects cross the native boundary as handle strings,
 * while dictionaries and geometry such as Rect, Vector2 and Size cross as strings written and read
 * by _Serializer. A caller first gets a context from a constructor or a Context factory. Its
 * instance methods then render CIImage handles into a new CGImage, draw them through the context,
 * or report size limits.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.OpenGLES;
using TELREVIK.Utils;

namespace TELREVIK.iOS.Native.CoreImage
{
    // NSObject
    public class CIContext : TELREVIK.iOS.Native.Foundation.NSObject
    {
        // Constants
        public const string kCIContextOutputColorSpace = "output_color_space";
        /// <summary>
        /// These keys name entries in the options dictionary given to the Context factories, which
        /// serialize that dictionary to a string before the native call.
        /// </summary>
        public const string kCIContextUseSoftwareRenderer = "software_renderer";
        public const string kCIContextWorkingColorSpace = "working_color_space";

        // Native Static Imports
        [DllImport("__Internal", EntryPoint="UP_CIContext_contextWithEAGLContext_")]
        protected extern static string UP_CIContext_contextWithEAGLContext_(string eaglContext);

        /// <summary>
        /// The options variant takes the dictionary already serialized to a string.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIContext_contextWithEAGLContext_options_")]
        protected extern static string UP_CIContext_contextWithEAGLContext_options_(string eaglContext, string dict);

        [DllImport("__Internal", EntryPoint="UP_CIContext_contextWithOptions_")]
        protected extern static string UP_CIContext_contextWithOptions_(string dict);

        // Native Imports
        [DllImport("__Internal", EntryPoint="UP_CIContext_createCGImage_fromRect_")]
        protected extern static string UP_CIContext_createCGImage_fromRect_(string objUuid, string im, string r);

        /// <summary>
        /// The point and rectangles arrive as serialized strings, not as structs.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIContext_drawImage_atPoint_fromRect_")]
        protected extern static void UP_CIContext_drawImage_atPoint_fromRect_(string objUuid, string im, string p, string src);

        [DllImport("__Internal", EntryPoint="UP_CIContext_drawImage_inRect_fromRect_")]
        protected extern static void UP_CIContext_drawImage_inRect_fromRect_(string objUuid, string im, string dest, string src);

        /// <summary>
        /// The maximum sizes come back serialized and are decoded into Size by the methods below.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIContext_inputImageMaximumSize")]
        protected extern static string UP_CIContext_inputImageMaximumSize(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIContext_outputImageMaximumSize")]
        protected extern static string UP_CIContext_outputImageMaximumSize(string objUuid);

        // Constructors
        public CIContext(_IosBaseClass._NewHelper helper) : base (helper) {} 
        /// <summary>
        /// Binds a handle that already exists; no native allocation happens here.
        /// </summary>
        public CIContext(_IosBaseClass._NewHelper helper, string uuid) : base (helper)
        {
            _Init("CIContext", uuid);
        }

        public CIContext() : base (_IosBaseClass._newHelper)
        {
            // A null or empty handle from alloc/init leaves _uuid null instead of throwing.
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("CIContext");
            if (uuid != null && uuid.Length > 0)
            {
                _Init("CIContext", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        // Static Initializer
        static CIContext()
        {
            /// Initialize API client in case it hasn't been initialized yet.
            if (!_CoreImageInit._initialized){}
        }

        // Static Methods
        public static bool InstancesRespondToSelector(string selectorName)
        {
            // Queried by class name, so no context has to exist yet.
            return NSObject.UP_NSObject_instancesRespondToSelector("CIContext", selectorName);
        }

        public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }

        public static CIContext Context(EAGLContext eaglContext)
        {
            // A null EAGLContext is sent as an empty handle string.
            string uuid = UP_CIContext_contextWithEAGLContext_(eaglContext == null ? "" : eaglContext.Uuid);
            return _ObjectCache._Create(typeof(CIContext), uuid) as CIContext;
        }

        public static CIContext Context(EAGLContext eaglContext, Dictionary<object, object> dict)
        {
            // The EAGL handle and the serialized options both travel as strings.
            string uuid = UP_CIContext_contextWithEAGLContext_options_(eaglContext == null ? "" : eaglContext.Uuid, _Serializer._Serialize(dict));
            return _ObjectCache._Create(typeof(CIContext), uuid) as CIContext;
        }

        public static CIContext Context(Dictionary<object, object> dict)
        {
            string uuid = UP_CIContext_contextWithOptions_(_Serializer._Serialize(dict));
            return _ObjectCache._Create(typeof(CIContext), uuid) as CIContext;
        }

        // Methods
        public virtual CGImage CreateCGImage(CIImage im, Rect r)
        {
            // The rect is serialized for the native call, and the resulting CGImage handle is
            // wrapped through the object cache like the factory results.
            string uuid = UP_CIContext_createCGImage_fromRect_(Uuid, im == null ? "" : im.Uuid, _Serializer._Serialize(r));
            return _ObjectCache._Create(typeof(CGImage), uuid) as CGImage;
        }

        public virtual void DrawImage(CIImage im, Vector2 p, Rect src)
        {
            // Draws the src region of im at point p; the native call returns nothing, so the C#
            // caller gets no result back.
            UP_CIContext_drawImage_atPoint_fromRect_(Uuid, im == null ? "" : im.Uuid, _Serializer._Serialize(p), _Serializer._Serialize(src));
        }

        public virtual void DrawImage(CIImage im, Rect dest, Rect src)
        {
            // Unlike the point overload, dest is a full rectangle, so the src region is fitted
            // into it.
            UP_CIContext_drawImage_inRect_fromRect_(Uuid, im == null ? "" : im.Uuid, _Serializer._Serialize(dest), _Serializer._Serialize(src));
        }

        public virtual Size InputImageMaximumSize()
        {
            // The decoded value is cast to Size, so a value of any other type makes the cast
            // throw.
            return (Size)_Serializer._Deserialize(UP_CIContext_inputImageMaximumSize(Uuid));
        }

        public virtual Size OutputImageMaximumSize()
        {
            return (Size)_Serializer._Deserialize(UP_CIContext_outputImageMaximumSize(Uuid));
        }

    }
}
