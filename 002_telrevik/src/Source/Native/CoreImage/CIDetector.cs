/*
 * Wraps a native Core Image feature detector. DetectorOfType builds one from a type name, an
 * optional CIContext and an options dictionary, and FeaturesInImage runs it over a CIImage. The
 * string constants are keys and values for those dictionaries. Results come back as a single
 * serialized string, which _Serializer decodes into an object array.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.CoreImage
{
    // NSObject
    public class CIDetector : TELREVIK.iOS.Native.Foundation.NSObject
    {
        // Constants
        public const string AccuracyHigh = "CIDetectorAccuracyHigh";
        /// <summary>
        /// AccuracyHigh and AccuracyLow are values for the Accuracy key, and TypeFace is a type
        /// name for DetectorOfType.
        /// </summary>
        public const string AccuracyLow = "CIDetectorAccuracyLow";
        public const string Accuracy = "CIDetectorAccuracy";
        public const string Tracking = "CIDetectorTracking";
        public const string MinFeatureSize = "CIDetectorMinFeatureSize";
        public const string TypeFace = "CIDetectorTypeFace";
        public const string ImageOrientation = "CIDetectorImageOrientation";

        // Native Static Imports
        [DllImport("__Internal", EntryPoint="UP_CIDetector_detectorOfType_context_options_")]
        protected extern static string UP_CIDetector_detectorOfType_context_options_(string type, string context, string options);

        // Native Imports
        [DllImport("__Internal", EntryPoint="UP_CIDetector_featuresInImage_")]
        protected extern static string UP_CIDetector_featuresInImage_(string objUuid, string image);

        /// <summary>
        /// Adds per-call options, serialized to a string like the detector options.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_CIDetector_featuresInImage_options_")]
        protected extern static string UP_CIDetector_featuresInImage_options_(string objUuid, string image, string options);

        // Constructors
        public CIDetector(_IosBaseClass._NewHelper helper) : base (helper) {} 
        /// <summary>
        /// Binds a handle that already exists without allocating.
        /// </summary>
        public CIDetector(_IosBaseClass._NewHelper helper, string uuid) : base (helper)
        {
            _Init("CIDetector", uuid);
        }

        public CIDetector() : base (_IosBaseClass._newHelper)
        {
            // A null or empty handle from alloc/init leaves _uuid null.
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("CIDetector");
            if (uuid != null && uuid.Length > 0)
            {
                _Init("CIDetector", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        // Static Initializer
        static CIDetector()
        {
            /// Initialize API client in case it hasn't been initialized yet.
            if (!_CoreImageInit._initialized){}
        }

        // Static Methods
        public static bool InstancesRespondToSelector(string selectorName)
        {
            return NSObject.UP_NSObject_instancesRespondToSelector("CIDetector", selectorName);
        }

        public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }

        public static CIDetector DetectorOfType(string type, CIContext context, Dictionary<object, object> options)
        {
            // The type string passes through unchanged, a null context becomes an empty handle,
            // and options are serialized.
            string uuid = UP_CIDetector_detectorOfType_context_options_(type, context == null ? "" : context.Uuid, _Serializer._Serialize(options));
            return _ObjectCache._Create(typeof(CIDetector), uuid) as CIDetector;
        }

        // Methods
        public virtual object[] FeaturesInImage(CIImage image)
        {
            // The as cast yields null rather than throwing when the decoded result is not an
            // object array.
            return _Serializer._Deserialize(UP_CIDetector_featuresInImage_(Uuid, image == null ? "" : image.Uuid)) as object[];
        }

        public virtual object[] FeaturesInImage(CIImage image, System.Collections.Generic.Dictionary<object, object> options)
        {
            // These per-image options, such as ImageOrientation, are serialized apart from those
            // given when the detector was made.
            return _Serializer._Deserialize(UP_CIDetector_featuresInImage_options_(Uuid, image == null ? "" : image.Uuid, _Serializer._Serialize(options))) as object[];
        }

    }
}
