#if UNITY_IPHONE || UNITY_EDITOR

using TELREVIK.iOS.Native.Internals;
using TELREVIK.Utils;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using UnityEngine;

namespace TELREVIK.iOS.Native.CoreImage
{
	/**
	 *	Auto generated class wrapping API CIImage
	 *	See http://developer.apple.com/library/ios/#documentation/GraphicsImaging/Reference/CIImage_Class/Reference/Reference.html
	 */
	public class CIImage : Foundation.NSObject
	{
		#region Constants
		public const string kCIImageAutoAdjustRedEye = "kCIImageAutoAdjustRedEye";
		public const string kCIImageAutoAdjustFeatures = "kCIImageAutoAdjustFeatures";
		public const string kCIImageAutoAdjustEnhance = "kCIImageAutoAdjustEnhance";
		#endregion

		#region Externs
		[DllImport("__Internal")]
		protected static extern string UP_CIImage_emptyImage();

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_autoAdjustmentFilters(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_autoAdjustmentFiltersWithOptions_(string objUuid, string dict);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_extent(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_imageByApplyingTransform_(string objUuid, string matrix);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_imageByCroppingToRect_(string objUuid, string r);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithCGImage_(string className, string image);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithCGImage_options_(string className, string image, string d);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithColor_(string className, string color);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithContentsOfURL_(string className, string url);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithContentsOfURL_options_(string className, string url, string d);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithCVPixelBuffer_(string className, string buffer);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithCVPixelBuffer_options_(string className, string buffer, string dict);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithData_(string className, string data);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithData_options_(string className, string data, string d);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithImage_(string className, string image);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithImage_options_(string className, string image, string options);

		[DllImport("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithTexture_size_flipped_colorSpace_(string className, uint name, string size, bool flag, string cs);
		#endregion

		#region Constructors
		/** CIImage(_NewHelper) 
		* 
		* Constructor. For internal use only.
		* TELREVIK will create a new instance of this type wrapping the native object pointed by objUuid.
		*
		* @return  New instance of CIImage.
		*
		*/	
		public CIImage(_IosBaseClass._NewHelper helper) : base (helper)
		{
		}

		/** CIImage(_NewHelper, string)
		* 
		* Constructor. For internal use only.
		* TELREVIK will create a new instance of this type wrapping the native object pointed by objUuid.
		*
		* @param  helper: A struct with a tag indicating the invocation is for new instance creation only.
		* @param  uuid: The Uuid of the native instance it will wrap.
		*
		* @return  New instance of CIImage wrapping the native instance pointed by objUuid.
		*
		*/	
		public CIImage(_IosBaseClass._NewHelper helper, string uuid) : base (helper)
		{
			_Init("CIImage", uuid); //Uuid can be either from alloc/init or obtained from other objects
		}

		public CIImage() : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_NSObject_alloc_init("CIImage");
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(CoreGraphics.CGImage image) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithCGImage_("CIImage", (image == null ? "" : image.Uuid));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(CoreGraphics.CGImage image, Dictionary<object,object> d) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithCGImage_options_("CIImage", (image == null ? "" : image.Uuid), _Serializer._Serialize(d));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(CoreImage.CIColor color) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithColor_("CIImage", (color == null ? "" : color.Uuid));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(Foundation.NSURL url) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithContentsOfURL_("CIImage", (url == null ? "" : url.Uuid));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(Foundation.NSURL url, Dictionary<object,object> d) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithContentsOfURL_options_("CIImage", (url == null ? "" : url.Uuid), _Serializer._Serialize(d));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(CoreVideo.CVPixelBuffer buffer) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithCVPixelBuffer_("CIImage", (buffer == null ? "" : buffer.Uuid));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(CoreVideo.CVPixelBuffer buffer, Dictionary<object,object> dict) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithCVPixelBuffer_options_("CIImage", (buffer == null ? "" : buffer.Uuid), _Serializer._Serialize(dict));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(Foundation.NSData data) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithData_("CIImage", (data == null ? "" : data.Uuid));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(Foundation.NSData data, Dictionary<object,object> d) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithData_options_("CIImage", (data == null ? "" : data.Uuid), _Serializer._Serialize(d));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(UIKit.UIImage image) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithImage_("CIImage", (image == null ? "" : image.Uuid));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(UIKit.UIImage image, Dictionary<object,object> options) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithImage_options_("CIImage", (image == null ? "" : image.Uuid), _Serializer._Serialize(options));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}

		public CIImage(uint name, Size size, bool flag, CoreGraphics.CGColorSpace cs) : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_CIImage_alloc_initWithTexture_size_flipped_colorSpace_("CIImage", name, _Serializer._Serialize(size), flag, (cs == null ? "" : cs.Uuid));
			if (uuid != null && uuid.Length > 0)
				_Init("CIImage", uuid);
			else
				_uuid = null;
		}
		#endregion
	
		static CIImage()
		{
			if (!_CoreImageInit._initialized)
			{
			}
		}

		#region Static Methods

		public static CIImage FromTexture2D(Texture2D texture)
		{
			CoreGraphics.CGImage image = CoreGraphics.CGImage.FromTexture2D(texture);
			if (image != null)
			{
				return new CIImage(image);
			}
			return null;
		}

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
			return Foundation.NSObject.UP_NSObject_instancesRespondToSelector("CIImage", selectorName);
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
				return CIImage.InstancesRespondToSelector("init");
			}
		}

		public static CIImage EmptyImage()
		{
			string uuid = CIImage.UP_CIImage_emptyImage();
			return (_ObjectCache._Create(typeof(CIImage), uuid) as CIImage);
		}

		#endregion

		#region Getter/Setters

		#endregion

		#region Instance Methods
		public virtual object[] AutoAdjustmentFilters()
		{
			return (_Serializer._Deserialize(UP_CIImage_autoAdjustmentFilters(base.Uuid)) as object[]);
		}

		public virtual object[] AutoAdjustmentFilters(Dictionary<object,object> dict)
		{
			return (_Serializer._Deserialize(UP_CIImage_autoAdjustmentFiltersWithOptions_(base.Uuid, _Serializer._Serialize(dict))) as object[]);
		}

		public virtual Rect Extent()
		{
			return (Rect) _Serializer._Deserialize(UP_CIImage_extent(base.Uuid));
		}

		public virtual CIImage ImageByApplyingTransform(Matrix4x4 matrix)
		{
			string uuid = UP_CIImage_imageByApplyingTransform_(base.Uuid, _Serializer._Serialize(matrix));
			return (_ObjectCache._Create(typeof(CIImage), uuid) as CIImage);
		}

		public virtual CIImage ImageByCroppingToRect(Rect r)
		{
			string uuid = UP_CIImage_imageByCroppingToRect_(base.Uuid, _Serializer._Serialize(r));
			return (_ObjectCache._Create(typeof(CIImage), uuid) as CIImage);
		}

		#endregion
	}
}

#endif // #if UNITY_IPHONE || UNITY_EDITOR
