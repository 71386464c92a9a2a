/*
 * Base wrapper for one detection result, giving its bounding rectangle and its type string;
 * CIFaceFeature builds on it. Both properties query native code through the object's handle each
 * time they are read.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.CoreImage
{
    // NSObject
    public class CIFeature : TELREVIK.iOS.Native.Foundation.NSObject
    {
        // Constants
        public const string TypeFace = "Face";

        // Native Imports
        [DllImport("__Internal", EntryPoint="UP_CIFeature_get_bounds")]
        protected extern static string UP_CIFeature_get_bounds(string objUuid);

        /// <summary>
        /// The type comes back as a raw string, with no decoding.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIFeature_get_type")]
        protected extern static string UP_CIFeature_get_type(string objUuid);

        // Constructors
        public CIFeature(_IosBaseClass._NewHelper helper) : base (helper) {} 
        /// <summary>
        /// Binds a handle that already exists without allocating.
        /// </summary>
        public CIFeature(_IosBaseClass._NewHelper helper, string uuid) : base (helper)
        {
            _Init("CIFeature", uuid);
        }

        public CIFeature() : base (_IosBaseClass._newHelper)
        {
            // A null or empty handle from alloc/init leaves _uuid null instead of throwing.
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("CIFeature");
            if (uuid != null && uuid.Length > 0)
            {
                _Init("CIFeature", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        // Static Initializer
        static CIFeature()
        {
            /// Initialize API client in case it hasn't been initialized yet.
            if (!_CoreImageInit._initialized){}
        }

        // Static Methods
        public static bool InstancesRespondToSelector(string selectorName)
        {
            // Queried by class name, so no instance has to exist.
            return NSObject.UP_NSObject_instancesRespondToSelector("CIFeature", selectorName);
        }

        public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }

        // Properties
        public virtual Rect bounds { get { return (Rect)_Serializer._Deserialize(UP_CIFeature_get_bounds(Uuid)); } }

        /// <summary>
        /// Compare this with TypeFace to recognise a face result before casting to CIFaceFeature.
        /// </summary>
        public virtual string type { get { return UP_CIFeature_get_type(Uuid); } }
    }
}
