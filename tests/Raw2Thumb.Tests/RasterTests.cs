/*
 * Tests of RasterModule and ImgFilter on tiny bitmaps whose expected pixels follow from each
 * filter's arithmetic. Grey builds grey inputs, and AssertNear allows for rounding in tone curves.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Raw2Thumb.Tests
{
	public class RasterTests
	{
		// a 24-bit bitmap, row by row, of the given grey values
		static Bitmap Grey(int width, params int[] values)
		{
			// The height is values.Length / width, so the values fill the bitmap row by row.
			var b = new Bitmap(width, values.Length / width, PixelFormat.Format24bppRgb);
			for (int i = 0; i < values.Length; ++i)
				b.SetPixel(i % width, i / width, Color.FromArgb(values[i], values[i], values[i]));
			return b;
		}

		/// <summary>
		/// Only red and blue are checked, each within 2 of the expected value.
		/// </summary>
		static void AssertNear(int expected, Color actual)
		{
			Assert.InRange(actual.R, expected - 2, expected + 2);
			Assert.InRange(actual.B, expected - 2, expected + 2);
		}

		[Fact]
		public void ContrastHelderheidSpreadsAndBrightens()
		{
			Bitmap b = Grey(4, 64, 192, 10, 250);
			// Contrast 1 with brightness 0 maps each value to itself.
			RasterModule.ContrastHelderheid(b, 1, 0);
			AssertNear(64, b.GetPixel(0, 0));
			// Traced: 64 gives 0.1265 * 255, about 32; 192 gives 0.8795 * 255, about 224; 10 gives
			// -0.19, clamped to 0; 250 gives 1.22, clamped to 255.
			RasterModule.ContrastHelderheid(b, 1.5f, 0);
			AssertNear(32, b.GetPixel(0, 0));
			AssertNear(224, b.GetPixel(1, 0));
			Assert.Equal(Color.FromArgb(0, 0, 0), b.GetPixel(2, 0));
			Assert.Equal(Color.FromArgb(255, 255, 255), b.GetPixel(3, 0));
			// Brightness adds a fifth of full scale to the first pixel, now 32: (32 / 255 + 0.2) *
			// 255 = 83.
			RasterModule.ContrastHelderheid(b, 1, 0.2f);
			AssertNear(83, b.GetPixel(0, 0));
		}

		[Fact]
		public void ResizeImgFitsTheBoxKeepingTheRatioAndSharpens()
		{
			// 480 x 120 scales by 0.5 to 240 x 60. 100 x 400 scales by 0.6 to 60 x 240.
			Assert.Equal(new Size(240, 60), RasterModule.ResizeImg(new Bitmap(480, 120), 240, 240, false, false, 20, 13).Size);
			Bitmap tall = RasterModule.ResizeImg(new Bitmap(100, 400), 240, 240, false, true, 20, 13);
			Assert.Equal(new Size(60, 240), tall.Size);
			Assert.Equal(PixelFormat.Format24bppRgb, tall.PixelFormat);

			// Columns go 100, 100, 200, 200. With scale 1 the size stays 4 x 3, and sharpening
			// pushes the dark side of the edge below 100.
			Bitmap edge = Grey(4, 100, 100, 200, 200, 100, 100, 200, 200, 100, 100, 200, 200);
			Assert.True(RasterModule.ResizeImg(edge, 4, 4, false, true, 20, 13).GetPixel(1, 1).R < 100);
		}

		[Fact]
		public void SaveImageWritesAJpegAndKeepsAFileWhenNotToOverwrite()
		{
			string file = Path.GetTempFileName();
			// Written with quality 70. Reading it back checks both the JPEG format and the 2 x 1
			// size.
			RasterModule.SaveImage(Grey(2, 10, 250), true, file, 70);
			using (Image img = Image.FromFile(file))
			{
				Assert.Equal(ImageFormat.Jpeg, img.RawFormat);
				Assert.Equal(new Size(2, 1), img.Size);
			}
			File.WriteAllText(file, "old");
			// With overwrite false the existing file keeps its text "old".
			RasterModule.SaveImage(Grey(1, 0), false, file, 70);
			Assert.Equal("old", File.ReadAllText(file));
			File.Delete(file);
		}

		[Fact]
		public void Conv3x3AndItsPresetsWeighTheNeighbours()
		{
			// top row 0, centre 20, bottom row 30: only the centre is filtered
			Func<Bitmap> b = () => Grey(3, 0, 0, 0, 0, 20, 0, 30, 30, 30);
			var expected = new (Func<Bitmap, bool> filter, int centre)[]
			{
				(x => ImgFilter.Conv3x3(x, new ConvKernel { OM = 2, MM = 0, F = 2 }), 30),
				(x => ImgFilter.Smooth(x, 1), 12),
				(x => ImgFilter.GaussianBlur(x, 4), 12),
				(x => ImgFilter.MeanRemoval(x, 9), 90),
				(x => ImgFilter.Sharpen(x, 13), 40),
				(x => ImgFilter.EmbossLaplacian(x), 147),
				(x => ImgFilter.EdgeDetectQuick(x), 217),
			};
			foreach (var (filter, centre) in expected)
			{
				// A fresh image for each filter keeps one filter's result from feeding the next.
				Bitmap img = b();
				filter(img);
				Assert.Equal(Color.FromArgb(centre, centre, centre), img.GetPixel(1, 1));
				Assert.Equal(Color.FromArgb(30, 30, 30), img.GetPixel(1, 2));
			}
		}

		[Fact]
		public void BrightnessDeelAndColorRGBDeelChangeTheirLuminanceRangeOnly()
		{
			Bitmap b = Grey(3, 50, 150, 105);
			// Only 150 lies within 100..200 and is raised to 170. 50 lies outside and stays 50.
			ImgFilter.BrightnessDeel(b, 20, 100, 200);
			Assert.Equal(new byte[] { 50, 170, 115 }, new[] { b.GetPixel(0, 0).G, b.GetPixel(1, 0).G, b.GetPixel(2, 0).G });

			b = Grey(2, 50, 150);
			// Red, green and blue are shifted by +20, -10 and +5 for the in-range pixel, giving
			// 170, 140, 155. The pixel at 50 is left unchanged.
			ImgFilter.ColorRGBDeel(b, 20, -10, 5, 100, 200);
			Assert.Equal(Color.FromArgb(50, 50, 50), b.GetPixel(0, 0));
			Assert.Equal(Color.FromArgb(170, 140, 155), b.GetPixel(1, 0));
		}

		[Fact]
		public void AddBitmapAddsOrSubtractsWithinRange()
		{
			Bitmap sum = Grey(2, 100, 200);
			// 200 + 100 = 300 is clamped to 255.
			ImgFilter.AddBitmap(sum, Grey(2, 50, 100), false);
			Assert.Equal(new byte[] { 150, 255 }, new[] { sum.GetPixel(0, 0).R, sum.GetPixel(1, 0).R });
			Bitmap difference = Grey(2, 100, 200);
			// 100 - 150 = -50 is clamped to 0, and 200 - 50 = 150.
			ImgFilter.AddBitmap(difference, Grey(2, 150, 50), true);
			Assert.Equal(new byte[] { 0, 150 }, new[] { difference.GetPixel(0, 0).R, difference.GetPixel(1, 0).R });
		}

		[Fact]
		public void ColorDepth32To24PaintsTransparentPixels()
		{
			var img32 = new Bitmap(2, 1, PixelFormat.Format32bppArgb);
			img32.SetPixel(0, 0, Color.FromArgb(255, 10, 20, 30));
			img32.SetPixel(1, 0, Color.FromArgb(0, 10, 20, 30));
			var img24 = new Bitmap(2, 1, PixelFormat.Format24bppRgb);
			// The opaque pixel keeps its RGB. The fully transparent one is painted with the given
			// colour, magenta.
			ImgFilter.ColorDepth32To24(img32, img24, Color.Magenta);
			Assert.Equal(Color.FromArgb(10, 20, 30), img24.GetPixel(0, 0));
			Assert.Equal(Color.FromArgb(255, 0, 255), img24.GetPixel(1, 0));
		}
	}
}
