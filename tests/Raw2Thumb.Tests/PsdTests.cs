/*
 * Tests CPSD.Load on small PSD files from the Data folder next to the test assembly. Each loaded 3
 * x 2 image is compared pixel by pixel with expected colours, and a DNG and a CMYK PSD must be
 * refused with a non-zero code.
 */
using System;
using System.Drawing;
using System.IO;
using SimplePsd;
using Xunit;

namespace Raw2Thumb.Tests
{
	public class PsdTests
	{
		/// <summary>
		/// Also used by MainFormTests to copy its sample photos.
		/// </summary>
		public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

		// the 3 x 2 picture that ImageMagick wrote into each file: red, lime, blue / white, black, (10, 20, 30)
		static readonly int[] picture = { 0xff0000, 0x00ff00, 0x0000ff, 0xffffff, 0x000000, 0x0a141e };

		static void AssertLoads(string name, int[] expected)
		{
			var psd = new CPSD();
			Assert.Equal(0, psd.Load(Data(name)));
			using (var img = new Bitmap(Image.FromHbitmap(psd.GetHBitmap())))	// as MainForm reads it
			{
				Assert.Equal(new Size(3, 2), img.Size);
				for (int i = 0; i < expected.Length; ++i)
					Assert.Equal(expected[i], img.GetPixel(i % 3, i / 3).ToArgb() & 0xffffff);
			}
		}

		[Fact]
		public void RleRgbFileGivesItsPixels()
		{
			AssertLoads("rgb.psd", picture);
		}

		[Fact]
		public void RawGrayscaleAnd16BitFilesGiveTheirPixels()
		{
			AssertLoads("raw.psd", picture);
			AssertLoads("rgb16.psd", picture);	// RLE, with an alpha channel
			AssertLoads("gray.psd", new[] { 0x363636, 0xb6b6b6, 0x121212, 0xffffff, 0x000000, 0x121212 });
		}

		[Fact]
		public void OtherFilesAreRefused()
		{
			Assert.NotEqual(0, new CPSD().Load(Data("photo.dng")));
			Assert.NotEqual(0, new CPSD().Load(Data("cmyk.psd")));
		}
	}
}
