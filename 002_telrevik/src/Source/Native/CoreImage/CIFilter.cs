#if UNITY_IPHONE || UNITY_EDITOR

using TELREVIK.iOS.Native.Internals;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using UnityEngine;

namespace TELREVIK.iOS.Native.CoreImage
{
	/**
	 *	Auto generated class wrapping API CIFilter
	 *	See http://developer.apple.com/library/ios/#documentation/GraphicsImaging/Reference/CIFilter_Class/Reference/Reference.html
	 */
	public class CIFilter : Foundation.NSObject
	{
		#region Constants
		public const string kCIAttributeTypeColor = "CIAttributeTypeColor";
		public const string kCIAttributeTypeTime = "CIAttributeTypeTime";
		public const string kCIAttributeTypeDistance = "CIAttributeTypeDistance";
		public const string kCIAttributeTypeScalar = "CIAttributeTypeScalar";
		public const string kCIAttributeTypeCount = "CIAttributeTypeCount";
		public const string kCIAttributeTypeInteger = "CIAttributeTypeInteger";
		public const string kCIAttributeTypeBoolean = "CIAttributeTypeBoolean";
		public const string kCIAttributeTypeAngle = "CIAttributeTypeAngle";
		public const string kCIAttributeIdentity = "CIAttributeIdentity";
		public const string kCIAttributeFilterCategories = "CIAttributeFilterCategories";
		public const string kCIAttributeClass = "CIAttributeClass";
		public const string kCIAttributeSliderMin = "CIAttributeSliderMin";
		public const string kCIAttributeDefault = "CIAttributeDefault";
		public const string kCIAttributeName = "CIAttributeName";
		public const string kCIAttributeDisplayName = "CIAttributeDisplayName";
		public const string kCIAttributeType = "CIAttributeType";
		public const string kCIAttributeMax = "CIAttributeMax";
		public const string kCIAttributeFilterDisplayName = "CIAttributeFilterDisplayName";
		public const string kCIAttributeFilterName = "CIAttributeFilterName";
		public const string kCIAttributeMin = "CIAttributeMin";
		public const string kCIAttributeSliderMax = "CIAttributeSliderMax";
		public const string kCICategoryTransition = "CICategoryTransition";
		public const string kCICategoryStylize = "CICategoryStylize";
		public const string kCICategoryHalftoneEffect = "CICategoryHalftoneEffect";
		public const string kCICategoryDistortionEffect = "CICategoryDistortionEffect";
		public const string kCICategoryVideo = "CICategoryVideo";
		public const string kCICategoryReduction = "CICategoryReduction";
		public const string kCICategoryBuiltIn = "CICategoryBuiltIn";
		public const string kCICategoryColorAdjustment = "CICategoryColorAdjustment";
		public const string kCICategoryGenerator = "CICategoryGenerator";
		public const string kCICategoryCompositeOperation = "CICategoryCompositeOperation";
		public const string kCICategoryColorEffect = "CICategoryColorEffect";
		public const string kCICategoryGradient = "CICategoryGradient";
		public const string kCICategoryTileEffect = "CICategoryTileEffect";
		public const string kCICategoryGeometryAdjustment = "CICategoryGeometryAdjustment";
		public const string kCICategoryStillImage = "CICategoryStillImage";
		public const string kCICategoryBlur = "CICategoryBlur";
		public const string kCICategorySharpen = "CICategorySharpen";
		public const string kCICategoryHighDynamicRange = "CICategoryHighDynamicRange";
		public const string kCICategoryNonSquarePixels = "CICategoryNonSquarePixels";
		public const string kCICategoryInterlaced = "CICategoryInterlaced";
		public const string kCIInputVersionKey = "__inputVersion";
		public const string kCIInputImageKey = "inputImage";
		public const string kCIOutputImageKey = "outputImage";
		public const string kCIInputBackgroundImageKey = "inputBackgroundImage";
		public const string kCIAttributeTypeTransform = "CIAttributeTypeTransform";
		public const string kCIAttributeTypeImage = "CIAttributeTypeImage";
		public const string kCIAttributeTypeOffset = "CIAttributeTypeOffset";
		public const string kCIAttributeTypePosition3 = "CIAttributeTypePosition3";
		public const string kCIAttributeTypePosition = "CIAttributeTypePosition";
		#endregion

		#region Externs
		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_filterArrayFromSerializedXMP_inputImageExtent_error_(string xmpData, string extent, string outError);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_filterNamesInCategories_(string categories);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_filterNamesInCategory_(string category);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_filterWithName_(string name);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_filterWithName_keysAndValues_(string name, string key0);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_serializedXMPFromFilters_inputImageExtent_(string filters, string extent);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_get_outputImage(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_attributes(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_inputKeys(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_name(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_CIFilter_outputKeys(string objUuid);

		[DllImport("__Internal")]
		protected static extern void UP_CIFilter_setDefaults(string objUuid);
		#endregion

		#region Constructors
		/** CIFilter(_NewHelper) 
		* 
		* Constructor. For internal use only.
		* TELREVIK will create a new instance of this type wrapping the native object pointed by objUuid.
		*
		* @return  New instance of CIFilter.
		*
		*/	
		public CIFilter(_IosBaseClass._NewHelper helper) : base (helper)
		{
		}

		/** CIFilter(_NewHelper, string)
		* 
		* Constructor. For internal use only.
		* TELREVIK will create a new instance of this type wrapping the native object pointed by objUuid.
		*
		* @param  helper: A struct with a tag indicating the invocation is for new instance creation only.
		* @param  uuid: The Uuid of the native instance it will wrap.
		*
		* @return  New instance of CIFilter wrapping the native instance pointed by objUuid.
		*
		*/	
		public CIFilter(_IosBaseClass._NewHelper helper, string uuid) : base (helper)
		{
			_Init("CIFilter", uuid); //Uuid can be either from alloc/init or obtained from other objects
		}

		public CIFilter() : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_NSObject_alloc_init("CIFilter");
			if (uuid != null && uuid.Length > 0)
				_Init("CIFilter", uuid);
			else
				_uuid = null;
		}
		#endregion
	
		static CIFilter()
		{
			if (!_CoreImageInit._initialized)
			{
			}
		}

		#region Static Methods

		/** InstancesRespondToSelector(string)
		* 
		* Check if this native type implements a particular selector.
		*
		* @param  selectorName  Selector to test.
		*
		* @return  true if the selector is implemented by this type
		*
		*/	
		public static bool InstancesRespondToSelector(string selectorName)
		{
			return Foundation.NSObject.UP_NSObject_instancesRespondToSelector("CIFilter", selectorName);
		}

		/** ClassExists {getter}
		*
		* Check if this class exists in the current built. 
		*
		* @return true if the class exists
		*
		*/	
		public static bool ClassExists
		{
			get
			{
				return CIFilter.InstancesRespondToSelector("init");
			}
		}

		public static object[] FilterArrayFromSerializedXMP(Foundation.NSData xmpData, Rect extent, Foundation.NSError outError)
		{
			return _Serializer._Deserialize(UP_CIFilter_filterArrayFromSerializedXMP_inputImageExtent_error_((xmpData == null ? "" : xmpData.Uuid), _Serializer._Serialize(extent), (outError == null ? "" : outError.Uuid))) as object[];
		}

		public static object[] FilterNamesInCategories(object[] categories)
		{
			return _Serializer._Deserialize(CIFilter.UP_CIFilter_filterNamesInCategories_(_Serializer._Serialize(categories))) as object[];
		}

		public static object[] FilterNamesInCategory(string category)
		{
			return _Serializer._Deserialize(CIFilter.UP_CIFilter_filterNamesInCategory_(category)) as object[];
		}

		public static CIFilter Filter(string name)
		{
			string uuid = CIFilter.UP_CIFilter_filterWithName_(name);
			return (_ObjectCache._Create(typeof(CIFilter), uuid) as CIFilter);
		}

		public static CIFilter Filter(string name, object key0)
		{
			string uuid = CIFilter.UP_CIFilter_filterWithName_keysAndValues_(name, _Serializer._Serialize(key0));
			return (_ObjectCache._Create(typeof(CIFilter), uuid) as CIFilter);
		}

		public static Foundation.NSData SerializedXMPFromFilters(object[] filters, Rect extent)
		{
			string uuid = CIFilter.UP_CIFilter_serializedXMPFromFilters_inputImageExtent_(_Serializer._Serialize(filters), _Serializer._Serialize(extent));
			return (_ObjectCache._Create(typeof(Foundation.NSData), uuid) as Foundation.NSData);
		}

		#endregion

		#region Getter/Setters

		public virtual CIImage outputImage
		{
			get { return (_ObjectCache._Create(typeof(CIImage), UP_CIFilter_get_outputImage(base.Uuid)) as CIImage); }
		}

			#endregion

		#region Instance Methods
		public virtual Dictionary<object,object> Attributes()
		{
			return (_Serializer._Deserialize(UP_CIFilter_attributes(base.Uuid)) as Dictionary<object,object>);
		}

		public virtual object[] InputKeys()
		{
			return (_Serializer._Deserialize(UP_CIFilter_inputKeys(base.Uuid)) as object[]);
		}

		public virtual string Name()
		{
			return UP_CIFilter_name(base.Uuid);
		}

		public virtual object[] OutputKeys()
		{
			return (_Serializer._Deserialize(UP_CIFilter_outputKeys(base.Uuid)) as object[]);
		}

		public virtual void SetDefaults()
		{
			UP_CIFilter_setDefaults(base.Uuid);
		}

		#endregion
	}
}

#endif // #if UNITY_IPHONE || UNITY_EDITOR
