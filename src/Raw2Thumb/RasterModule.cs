/*
 * Image steps for making thumbnails. ContrastHelderheid applies a tone curve to a bitmap in place.
 * ResizeImg makes a scaled 24-bit copy and optionally smooths and sharpens it. SaveImage writes a
 * JPEG and can leave an existing file alone.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Raw2Thumb
{
	public static class RasterModule
	{
		public static void ContrastHelderheid(Bitmap img, float contrast, float brightness)
		{
			// contrast around the middle grey, then brightness as a part of full scale; by table, as
			// libgdiplus (Mono) lets a ColorMatrix result below 0 wrap round instead of clipping it
			byte[] table = new byte[256];
			// Example with contrast 1.5 and brightness 0: for i = 64, (0.251 - 0.5) * 1.5 + 0.5 =
			// 0.1265, and 0.1265 * 255 = 32.3, which rounds to 32. Results outside 0..255 are
			// clamped before the cast to byte.
			for (int i = 0; i < 256; ++i)
				table[i] = (byte)Math.Min(Math.Max(Math.Round(((i / 255f - 0.5f) * contrast + 0.5f + brightness) * 255), 0), 255);
			// Every byte of the locked buffer goes through the same table, row padding included.
			// So blue, green and red all get the identical curve.
			BitmapData data = img.LockBits(new Rectangle(0, 0, img.Width, img.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			byte[] pixels = new byte[data.Stride * img.Height];
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			for (int i = 0; i < pixels.Length; ++i)
				pixels[i] = table[pixels[i]];
			Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
			img.UnlockBits(data);
		}

		public static Bitmap ResizeImg(Bitmap img, int width, int height, bool smooth, bool sharpen, int smoothWeight, int sharpenWeight)
		{
			// The smaller ratio makes both sides fit the box with the aspect kept. For 480 x 120
			// into 240 x 240, min(0.5, 2) = 0.5 gives 240 x 60. An image smaller than the box gets
			// a scale above 1 and is enlarged.
			float scale = Math.Min((float)width / img.Width, (float)height / img.Height);
			Bitmap res = new Bitmap((int)Math.Round(img.Width * scale), (int)Math.Round(img.Height * scale), PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(res))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(img, 0, 0, res.Width, res.Height);
			}
			// The filters work on the resized copy, so the caller's bitmap is never changed.
			if (smooth)
				ImgFilter.Smooth(res, smoothWeight);
			if (sharpen)
				ImgFilter.Sharpen(res, sharpenWeight);
			return res;
		}

		public static void SaveImage(Bitmap img, bool overwrite, string fileName, int quality)
		{
			// When the file exists and overwrite is false, nothing is written and no error is
			// raised.
			if (!overwrite && File.Exists(fileName))
				return;
			ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
			using (EncoderParameters parameters = new EncoderParameters(1))
			{
				// The cast to long selects the Int64 overload that the JPEG quality parameter
				// expects.
				parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
				img.Save(fileName, jpeg, parameters);
			}
		}
	}
}
