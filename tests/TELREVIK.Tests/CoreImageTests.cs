using System.Collections.Generic;
using System.Linq;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.CoreImage;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Stubs.iOS;
using UnityEngine;
using Xunit;

namespace TELREVIK.Tests {
	public class CoreImageTests : DeviceTest {
		/// <summary>
		/// A blank texture of the given size, so each image's extent is known in advance.
		/// </summary>
		static CIImage Image(int w, int h) { return CIImage.FromTexture2D(new Texture2D(w, h)); }

		[Fact]
		public void FilterByNameTakesItsInputsAndGivesAnOutputImage() {
			var input = Image(64, 32);
			// Filter inputs go in a dictionary keyed by the kCI input key constant or a plain
			// input name.
			var sepia = CIFilter.Filter("CISepiaTone", new Dictionary<object, object> { { CIFilter.kCIInputImageKey, input }, { "inputIntensity", 0.8 } });
			Assert.Equal("CISepiaTone", sepia.Name());
			Assert.Equal(new object[] { "inputImage", "inputIntensity" }, sepia.InputKeys());
			Assert.Equal(new object[] { CIFilter.kCIOutputImageKey }, sepia.OutputKeys());
			Assert.Equal(new Rect(0, 0, 64, 32), sepia.outputImage.Extent());
			Assert.Null(CIFilter.Filter("CISepiaTone").outputImage); // no input image yet
		}

		[Fact]
		public void ImageFromATextureHasItsExtentAndCrops() {
			var image = Image(64, 32);
			Assert.Equal(new Rect(0, 0, 64, 32), image.Extent());
			// Cropping keeps only the overlap with the 64x32 extent. The x range 16..64 gives
			// width 48, and the y range 8..32 gives height 24.
			Assert.Equal(new Rect(16, 8, 48, 24), image.ImageByCroppingToRect(new Rect(16, 8, 100, 100)).Extent());
		}

		[Fact]
		public void ColorsKeepTheirComponents() {
			var color = CIColor.Color(0.25f, 0.5f, 0.75f);
			Assert.Equal((0.25f, 0.5f, 0.75f, 1f), (color.Red(), color.Green(), color.Blue(), color.Alpha()));
			var orange = CIColor.FromColor32(new Color32(255, 102, 0, 255));
			// Each byte is divided by 255, so 102 gives 0.4 and 255 gives 1.
			Assert.Equal((1f, 0.4f, 0f, 1f), (orange.Red(), orange.Green(), orange.Blue(), orange.Alpha()));
		}

		[Fact]
		public void VectorKeepsItsValues() {
			var v = new CIVector(1, 2, 3, 4);
			Assert.Equal(4u, v.Count());
			// The index is zero-based, so index 2 gives the third value, 3. X is the first value.
			Assert.Equal(3f, v.ValueAtIndex(2));
			Assert.Equal(1f, v.X());
		}

		[Fact]
		public void ContextDrawsAndRendersToACGImage() {
			var context = CIContext.Context(new Dictionary<object, object> { { CIContext.kCIContextUseSoftwareRenderer, true } });
			var image = Image(64, 32);
			context.DrawImage(image, new Rect(0, 0, 32, 16), image.Extent());
			// The device keeps a call's values as properties of its native object. The serialized
			// destination rect can therefore be read back from the context.
			Assert.Equal(new Rect(0, 0, 32, 16), _Serializer._Deserialize(IOSDevice.Find(context)["dest"])); // what the device was told to draw
			CGImage rendered = context.CreateCGImage(image, new Rect(8, 8, 20, 10));
			// The rendered image has the size of the source rect (20x10), with its origin at zero.
			Assert.Equal(new Rect(0, 0, 20, 10), new CIImage(rendered).Extent());
		}

		[Fact]
		public void DetectorFindsAFaceWithEyesAndMouth() {
			var image = Image(200, 100);
			var detector = CIDetector.DetectorOfType(CIDetector.TypeFace, null, new Dictionary<object, object> { { CIDetector.Accuracy, CIDetector.AccuracyHigh } });
			var face = Assert.IsType<CIFaceFeature>(Assert.Single(detector.FeaturesInImage(image)));
			Assert.Equal(CIFeature.TypeFace, face.type);
			Assert.True(face.hasLeftEyePosition && face.hasRightEyePosition && face.hasMouthPosition);
			Assert.True(face.bounds.Contains(face.leftEyePosition) && face.bounds.Contains(face.mouthPosition));
			// Eyes and mouth lie inside the face bounds. The left eye is left of the right eye,
			// and the mouth has a smaller y than the eyes.
			Assert.True(face.leftEyePosition.x < face.rightEyePosition.x && face.mouthPosition.y < face.leftEyePosition.y);
			Assert.Single(detector.FeaturesInImage(image, new Dictionary<object, object> { { CIDetector.ImageOrientation, 1 } }));
		}
	}
}
