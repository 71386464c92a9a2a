/*
 * Wraps a native Core Image color so C# code can create one and read its components. Each native
 * call goes through a P/Invoke entry linked into the app itself ("__Internal"), and native objects
 * are known only by string handles passed as objUuid. Factory methods get a new handle back and
 * turn it into a C# wrapper through _ObjectCache._Create, while constructors bind the handle to
 * the new instance through _Init. The getters call into native code on each read and keep no copy
 * of the values on the C# side.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.CoreImage
{
    // NSObject
    public class CIColor : TELREVIK.iOS.Native.Foundation.NSObject
    {
        // Native Static Imports
        [DllImport("__Internal", EntryPoint="UP_CIColor_colorWithRed_green_blue_")]
        protected extern static string UP_CIColor_colorWithRed_green_blue_(float r, float g, float b);

        /// <summary>
        /// Native factories return the new object's handle as a string rather than a pointer; this
        /// variant differs from the one above only by the added alpha argument.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIColor_colorWithRed_green_blue_alpha_")]
        protected extern static string UP_CIColor_colorWithRed_green_blue_alpha_(float r, float g, float b, float a);

        /// <summary>
        /// Parses a color from its text form, which is the format StringRepresentation produces.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIColor_colorWithString_")]
        protected extern static string UP_CIColor_colorWithString_(string representation);

        // Native Imports
        [DllImport("__Internal", EntryPoint="UP_CIColor_alpha")]
        protected extern static float UP_CIColor_alpha(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIColor_blue")]
        protected extern static float UP_CIColor_blue(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIColor_colorSpace")]
        protected extern static string UP_CIColor_colorSpace(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIColor_green")]
        protected extern static float UP_CIColor_green(string objUuid);

        /// <summary>
        /// The class name comes first so the native side knows which class to allocate; the color
        /// travels as a handle string.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIColor_alloc_initWithCGColor_")]
        protected extern static string UP_CIColor_alloc_initWithCGColor_(string className, string c);

        [DllImport("__Internal", EntryPoint="UP_CIColor_alloc_initWithColor_")]
        protected extern static string UP_CIColor_alloc_initWithColor_(string className, string color);

        /// <summary>
        /// The component count comes back unsigned, so callers never see a negative value.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIColor_numberOfComponents")]
        protected extern static uint UP_CIColor_numberOfComponents(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIColor_red")]
        protected extern static float UP_CIColor_red(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIColor_stringRepresentation")]
        protected extern static string UP_CIColor_stringRepresentation(string objUuid);

        // Constructors
        public CIColor(_IosBaseClass._NewHelper helper) : base (helper) {} 
        /// <summary>
        /// Used when a native object and its handle already exist; no native allocation happens
        /// here.
        /// </summary>
        public CIColor(_IosBaseClass._NewHelper helper, string uuid) : base (helper)
        {
            _Init("CIColor", uuid);
        }

        public CIColor() : base (_IosBaseClass._newHelper)
        {
            // Allocates and inits a fresh native object by class name; a null or empty handle
            // means the native side failed, and the wrapper is then left with a null _uuid instead
            // of throwing.
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("CIColor");
            if (uuid != null && uuid.Length > 0)
            {
                _Init("CIColor", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        public CIColor(TELREVIK.iOS.Native.CoreGraphics.CGColor c) : base (_IosBaseClass._newHelper)
        {
            // A null CGColor is sent as an empty handle string, so the native side always receives
            // a string.
            string uuid = UP_CIColor_alloc_initWithCGColor_("CIColor", c == null ? "" : c.Uuid);
            if (uuid != null && uuid.Length > 0)
            {
                _Init("CIColor", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        public CIColor(TELREVIK.iOS.Native.UIKit.UIColor color) : base (_IosBaseClass._newHelper)
        {
            // Same failure rule as the other constructors: a null or empty handle leaves _uuid
            // null.
            string uuid = UP_CIColor_alloc_initWithColor_("CIColor", color == null ? "" : color.Uuid);
            if (uuid != null && uuid.Length > 0)
            {
                _Init("CIColor", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        // Static Initializer
        static CIColor()
        {
            /// Initialize API client in case it hasn't been initialized yet.
            if (!_CoreImageInit._initialized){}
        }

        // Static Methods
        public static CIColor FromColor32(UnityEngine.Color32 color)
        {
            // Color32 channels are bytes from 0 to 255, so each is divided by 255f to reach the
            // 0–1 float range: (255, 51, 0, 255) becomes (1, 0.2, 0, 1).
            return CIColor.Color(color.r / 255f, color.g / 255f, color.b / 255f, color.a / 255f);
        }

        public static bool InstancesRespondToSelector(string selectorName)
        {
            // Queried by class name, so no instance has to exist.
            return NSObject.UP_NSObject_instancesRespondToSelector("CIColor", selectorName);
        }

        /// <summary>
        /// Uses a response to init as the test for whether the class is present at run time.
        /// </summary>
        public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }

        public static CIColor Color(float r, float g, float b)
        {
            string uuid = UP_CIColor_colorWithRed_green_blue_(r, g, b);
            // The returned handle is wrapped through the object cache; the as cast yields null if
            // the cache returns anything that is not a CIColor.
            return _ObjectCache._Create(typeof(CIColor), uuid) as CIColor;
        }

        public static CIColor Color(float r, float g, float b, float a)
        {
            string uuid = UP_CIColor_colorWithRed_green_blue_alpha_(r, g, b, a);
            return _ObjectCache._Create(typeof(CIColor), uuid) as CIColor;
        }

        public static CIColor Color(string representation)
        {
            string uuid = UP_CIColor_colorWithString_(representation);
            return _ObjectCache._Create(typeof(CIColor), uuid) as CIColor;
        }

        // Methods
        public virtual float Alpha()
        {
            // Reads the value from the native object through this wrapper's handle on every call.
            return UP_CIColor_alpha(Uuid);
        }

        public virtual float Blue()
        {
            return UP_CIColor_blue(Uuid);
        }

        public virtual CGColorSpace ColorSpace()
        {
            // The color space arrives as a handle and is wrapped as CGColorSpace through the same
            // cache the factories use.
            string uuid = UP_CIColor_colorSpace(Uuid);
            return _ObjectCache._Create(typeof(CGColorSpace), uuid) as CGColorSpace;
        }

        public virtual float Green()
        {
            return UP_CIColor_green(Uuid);
        }

        public virtual uint NumberOfComponents()
        {
            return UP_CIColor_numberOfComponents(Uuid);
        }

        public virtual float Red()
        {
            return UP_CIColor_red(Uuid);
        }

        public virtual string StringRepresentation()
        {
            // The string returned here can be passed back to Color(string) to rebuild the color.
            return UP_CIColor_stringRepresentation(Uuid);
        }

    }
}
