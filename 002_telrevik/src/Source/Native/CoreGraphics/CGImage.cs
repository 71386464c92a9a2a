using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.Utils;
using UnityEngine;

namespace TELREVIK.iOS.Native.CoreGraphics {
	/// <summary>
	/// Represents a CGImage object.
	/// </summary>
	public class CGImage : CFType {
		[DllImport("__Internal")]
		protected static extern string UP_CGImage_createFromPixels(string size, string pixels);

		public CGImage(_IosBaseClass._NewHelper helper) : base(helper) {}
		public CGImage(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("CGImage", uuid); }

		/// <summary>
		/// Makes a native image of the pixels of texture (8-bit RGBA, the top row first); null for null.
		/// </summary>
		public static CGImage FromTexture2D(Texture2D texture) {
			if (texture == null) {
				return null;
			}
			int width = texture.width;
			int height = texture.height;
			Color32[] colors = texture.GetPixels32();
			var pixels = new byte[width * height * 4];
			for (int y = 0; y < height; y++) {
				// Unity's rows go bottom up, a CGImage's top down.
				int src = (height - 1 - y) * width;
				int dst = y * width * 4;
				for (int x = 0; x < width; x++) {
					Color32 c = colors[src + x];
					pixels[dst++] = c.r;
					pixels[dst++] = c.g;
					pixels[dst++] = c.b;
					pixels[dst++] = c.a;
				}
			}
			string uuid = UP_CGImage_createFromPixels(_Serializer._Serialize(new Size(width, height)), Convert.ToBase64String(pixels));
			return _ObjectCache._Create(typeof(CGImage), uuid) as CGImage;
		}
	}
}
