/*
 * Exposes one detected face as read-only properties, added on top of CIFeature's bounds and type.
 * Each has flag reports whether the matching value is valid, so a caller checks hasMouthPosition
 * before reading mouthPosition, and likewise for the eyes and tracking values. Every getter calls
 * native code with this object's handle on each read. Positions arrive as serialized strings
 * decoded into Vector2, while the flags and tracking values come back as plain bool and int.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.CoreImage
{
    // CIFeature
    public class CIFaceFeature : TELREVIK.iOS.Native.CoreImage.CIFeature
    {
        // Native Imports
        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_hasLeftEyePosition")]
        protected extern static bool UP_CIFaceFeature_get_hasLeftEyePosition(string objUuid);

        /// <summary>
        /// Each has flag has its own native getter, matching one value property below.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_hasMouthPosition")]
        protected extern static bool UP_CIFaceFeature_get_hasMouthPosition(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_hasRightEyePosition")]
        protected extern static bool UP_CIFaceFeature_get_hasRightEyePosition(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_hasTrackingFrameCount")]
        protected extern static bool UP_CIFaceFeature_get_hasTrackingFrameCount(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_hasTrackingID")]
        protected extern static bool UP_CIFaceFeature_get_hasTrackingID(string objUuid);

        /// <summary>
        /// Positions are returned as serialized strings, not structs, and are decoded on the C#
        /// side.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_leftEyePosition")]
        protected extern static string UP_CIFaceFeature_get_leftEyePosition(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_mouthPosition")]
        protected extern static string UP_CIFaceFeature_get_mouthPosition(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_rightEyePosition")]
        protected extern static string UP_CIFaceFeature_get_rightEyePosition(string objUuid);

        /// <summary>
        /// Tracking values come back as plain ints; hasTrackingFrameCount and hasTrackingID tell
        /// whether they are set.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_trackingFrameCount")]
        protected extern static int UP_CIFaceFeature_get_trackingFrameCount(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_CIFaceFeature_get_trackingID")]
        protected extern static int UP_CIFaceFeature_get_trackingID(string objUuid);

        // Constructors
        public CIFaceFeature(_IosBaseClass._NewHelper helper) : base (helper) {} 
        /// <summary>
        /// Binds a handle that already exists without allocating.
        /// </summary>
        public CIFaceFeature(_IosBaseClass._NewHelper helper, string uuid) : base (helper)
        {
            _Init("CIFaceFeature", uuid);
        }

        public CIFaceFeature() : base (_IosBaseClass._newHelper)
        {
            // A null or empty handle from alloc/init leaves _uuid null.
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("CIFaceFeature");
            if (uuid != null && uuid.Length > 0)
            {
                _Init("CIFaceFeature", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        // Static Initializer
        static CIFaceFeature()
        {
            /// Initialize API client in case it hasn't been initialized yet.
            if (!_CoreImageInit._initialized){}
        }

        // Static Methods
        public static bool InstancesRespondToSelector(string selectorName)
        {
            // Queried by class name, so no instance has to exist.
            return NSObject.UP_NSObject_instancesRespondToSelector("CIFaceFeature", selectorName);
        }

        public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }

        // Properties
        public virtual bool hasLeftEyePosition { get { return UP_CIFaceFeature_get_hasLeftEyePosition(Uuid); } }

        /// <summary>
        /// When this flag is false, the value of mouthPosition is not valid.
        /// </summary>
        public virtual bool hasMouthPosition { get { return UP_CIFaceFeature_get_hasMouthPosition(Uuid); } }

        public virtual bool hasRightEyePosition { get { return UP_CIFaceFeature_get_hasRightEyePosition(Uuid); } }

        public virtual bool hasTrackingFrameCount { get { return UP_CIFaceFeature_get_hasTrackingFrameCount(Uuid); } }

        public virtual bool hasTrackingID { get { return UP_CIFaceFeature_get_hasTrackingID(Uuid); } }

        /// <summary>
        /// The result is unboxed to Vector2, so a null decoded value throws NullReferenceException
        /// and a value of another type throws InvalidCastException, rather than giving a default.
        /// </summary>
        public virtual Vector2 leftEyePosition { get { return (Vector2)_Serializer._Deserialize(UP_CIFaceFeature_get_leftEyePosition(Uuid)); } }

        public virtual Vector2 mouthPosition { get { return (Vector2)_Serializer._Deserialize(UP_CIFaceFeature_get_mouthPosition(Uuid)); } }

        public virtual Vector2 rightEyePosition { get { return (Vector2)_Serializer._Deserialize(UP_CIFaceFeature_get_rightEyePosition(Uuid)); } }

        /// <summary>
        /// Read this only when hasTrackingFrameCount is true.
        /// </summary>
        public virtual int trackingFrameCount { get { return UP_CIFaceFeature_get_trackingFrameCount(Uuid); } }

        /// <summary>
        /// Read this only when hasTrackingID is true.
        /// </summary>
        public virtual int trackingID { get { return UP_CIFaceFeature_get_trackingID(Uuid); } }
    }
}
