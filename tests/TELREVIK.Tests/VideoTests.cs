/*
 * Checks the CoreVideo and OpenGL ES wrappers. A pixel buffer created on the device side is
 * resolved through the serializer into a typed CVPixelBuffer. EAGL contexts are checked for
 * sharing one sharegroup and for becoming current.
 */
using TELREVIK.iOS.Native.CoreImage;
using TELREVIK.iOS.Native.CoreVideo;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.OpenGLES;
using TELREVIK.Stubs.iOS;
using UnityEngine;
using Xunit;

namespace TELREVIK.Tests {
	public class VideoTests : DeviceTest {
		[Fact]
		public void PixelBufferFromTheDeviceFeedsAnImage() {
			var native = IOSDevice.NewObject("CVPixelBuffer"); // as a camera frame would arrive
			// The size is stored as serialized JSON, and CIImage.Extent reads it back as a 640x480
			// rect at the origin.
			native["size"] = "{\"_t\":\"Size\",\"width\":640,\"height\":480}";
			// A ref record naming the class and uuid deserializes to the wrapper for that device
			// object.
			var buffer = _Serializer._Deserialize("{\"_t\":\"ref\",\"class\":\"CVPixelBuffer\",\"uuid\":\"" + native.Uuid + "\"}");
			Assert.IsAssignableFrom<CVBuffer>(Assert.IsAssignableFrom<CVImageBuffer>(Assert.IsType<CVPixelBuffer>(buffer)));
			Assert.Equal(new Rect(0, 0, 640, 480), new CIImage((CVPixelBuffer)buffer).Extent());
		}

		[Fact]
		public void ContextsShareAGroupAndOneIsCurrent() {
			var first = new EAGLContext(EAGLRenderingAPI.S2);
			var second = new EAGLContext(EAGLRenderingAPI.S2, first.sharegroup);
			Assert.Equal(EAGLRenderingAPI.S2, second.API);
			Assert.Same(first.sharegroup, second.sharegroup);
			Assert.True(EAGLContext.SetCurrentContext(second));
			Assert.Same(second, EAGLContext.CurrentContext());
		}
	}
}
