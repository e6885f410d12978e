using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Raw2Thumb
{
	public class ImgFilter
	{
		public unsafe static bool AddBitmap(Bitmap img1, Bitmap img2, bool Min)
		{
			BitmapData data1 = img1.LockBits(
				new Rectangle(0, 0, img1.Width, img1.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			BitmapData data2 = img2.LockBits(
				new Rectangle(0, 0, img2.Width, img2.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			// stride
			int stride1 = data1.Stride;
			int stride2 = data2.Stride;

			// pointer to start of image
			System.IntPtr Scan0_1 = data1.Scan0;

			System.IntPtr Scan0_2 = data2.Scan0;

			unsafe
			{
				byte* p1 = (byte*)(void*)Scan0_1;
				byte* p2 = (byte*)(void*)Scan0_2;

				int nOffset = stride1 - img1.Width * 3;
				int nOffset2 = stride2 - img2.Width * 3;
				int nWidth = img1.Width * 3;

				int nDiff, nVal;
				for (int y = 0; y < img1.Height; ++y)
				{
					for (int x = 0; x < nWidth; ++x)
					{
						if (Min)
						{
							nDiff = *p1 - *p2;
							*p1 = (nDiff < 0) ? (byte)0 : (byte)(nDiff);
						}
						else
						{
							nVal = *p1 + *p2;
							*p1 = (nVal > 255) ? (byte)255 : (byte)(nVal);

						}
						++p1;
						++p2;
					}
					p1 += nOffset;
					p2 += nOffset2;
				}
			}

			img1.UnlockBits(data1);
			img2.UnlockBits(data2);
			return (true);
		}

		public unsafe static bool ColorDepth32To24(Bitmap img32, Bitmap img24, Color TranspColor)
		{
			BitmapData data32 = img32.LockBits(
				new Rectangle(0, 0, img32.Width, img32.Height),
				ImageLockMode.ReadWrite, img32.PixelFormat);

			BitmapData data24 = img24.LockBits(
				new Rectangle(0, 0, img24.Width, img24.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			// pointer to start of image
			System.IntPtr Scan32 = data32.Scan0;
			System.IntPtr Scan24 = data24.Scan0;

			unsafe
			{
				byte* p32 = (byte*)(void*)Scan32;
				byte* p24 = (byte*)(void*)Scan24;

				// stride
				int stride32 = data32.Stride;
				int stride24 = data24.Stride;

				int nOffset = stride32 - img32.Width * 4;
				int nOffset2 = stride24 - img24.Width * 3;

				for (int y = 0; y < img32.Height; ++y)
				{
					for (int x = 0; x < img32.Width * 4; x += 4)
					{
						for (int v = 0; v < 4; v++)
						{
							if (v < 3)
								*(p24++) = *p32;	//rgb
							else
							{
								if (*p32 == 0)
								{
									*(p24 - 3) = TranspColor.B;
									*(p24 - 2) = TranspColor.G;
									*(p24 - 1) = TranspColor.R;
								}
							}

							++p32;
						}
					}
					p32 += nOffset;
					p24 += nOffset2;
				}
			}

			img32.UnlockBits(data32);
			img24.UnlockBits(data24);
			return (true);
		}

		public unsafe static bool BrightnessDeel(Bitmap b, int nBrightness, int van, int tot)
		{
			BitmapData data = b.LockBits(
				   new Rectangle(0, 0, b.Width, b.Height),
				   ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			// stride
			int stride = data.Stride;

			// pointer to start of image
			System.IntPtr Scan0 = data.Scan0;

			unsafe
			{
				byte* p = (byte*)(void*)Scan0;

				int nOffset = stride - b.Width * 3;
				int nWidth = b.Width * 3;

				float nLuminance = 0;
				float nMin = van;
				float nMax = tot;
				int nLrMin = van + 10;
				int nLrMax = tot - 10;

				float lr;
				for (int y = 0; y < b.Height; ++y)
				{
					for (int x = 0; x < nWidth; x += 3)
					{
						lr = nBrightness;
						//Y = 0.299 * R + 0.587 * G + 0.114 * B 
						nLuminance = (byte)((0.299 * *(p + 2)) +
									(0.587 * *(p + 1)) +
									(0.114 * *(p)));

						if (nLuminance >= van && nLuminance <= tot)
						{
							if (nLuminance < nLrMin)
								lr *= ((nLuminance - nMin) / 10f);
							else if (nLuminance > nLrMax)
								lr *= ((nMax - nLuminance) / 10f);

							for (int rgb = 0; rgb < 3; ++rgb)
								p[rgb] = (byte)Math.Min(Math.Max(p[rgb] + lr, 0), 255);
						}

						p += 3;
					}
					p += nOffset;
				}
			}

			b.UnlockBits(data);
			return (true);
		}

		public unsafe static bool ColorRGBDeel(Bitmap b, int red, int green, int blue, int van, int tot)
		{
			BitmapData data = b.LockBits(
				   new Rectangle(0, 0, b.Width, b.Height),
				   ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			// stride
			int stride = data.Stride;

			// pointer to start of image
			System.IntPtr Scan0 = data.Scan0;

			float nLuminance = 0;
			float nMin = van;
			float nMax = tot;
			int nLrMin = van + 10;
			int nLrMax = tot - 10;
			float nBrightnessRed, nBrightnessGreen, nBrightnessBlue;

			unsafe
			{
				byte* p = (byte*)(void*)Scan0;

				int nOffset = stride - b.Width * 3;

				for (int y = 0; y < b.Height; ++y)
				{
					for (int x = 0; x < b.Width; ++x)
					{
						nBrightnessRed = red;
						nBrightnessGreen = green;
						nBrightnessBlue = blue;
						//Y = 0.299 * R + 0.587 * G + 0.114 * B 
						nLuminance = (byte)((0.299 * *(p + 2)) +
									(0.587 * *(p + 1)) +
									(0.114 * *(p)));

						if (nLuminance >= van && nLuminance <= tot)
						{
							if (nLuminance < nLrMin)
							{
								nBrightnessRed *= ((nLuminance - nMin) / 10f);
								nBrightnessGreen *= ((nLuminance - nMin) / 10f);
								nBrightnessBlue *= ((nLuminance - nMin) / 10f);
							}
							else if (nLuminance > nLrMax)
							{
								nBrightnessRed *= ((nMax - nLuminance) / 10f);
								nBrightnessGreen *= ((nMax - nLuminance) / 10f);
								nBrightnessBlue *= ((nMax - nLuminance) / 10f);
							}

							*(p + 2) = (byte)Math.Min(Math.Max(*(p + 2) + nBrightnessRed, 0), 255);
							*(p + 1) = (byte)Math.Min(Math.Max(*(p + 1) + nBrightnessGreen, 0), 255);
							*(p) = (byte)Math.Min(Math.Max(*(p) + nBrightnessBlue, 0), 255);
						}
						p += 3;
					}
					p += nOffset;
				}
			}
			b.UnlockBits(data);
			return (true);
		}

		public unsafe static bool Conv3x3(Bitmap b, ConvKernel m)
		{
			if (0 == m.F) m.F = 1;	//in to avoid divide by zero 

			Bitmap b2 = (Bitmap)b.Clone();

			BitmapData data = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			BitmapData data2 = b2.LockBits(new Rectangle(0, 0, b2.Width, b2.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			// stride
			int stride = data.Stride;
			int stride2 = stride * 2;

			// pointer to start of image
			System.IntPtr Scan0 = data.Scan0;
			System.IntPtr Scan02 = data2.Scan0;

			unsafe
			{
				byte* p = (byte*)(void*)Scan0;
				byte* p2 = (byte*)(void*)Scan02;

				int nOffset = stride + 6 - b.Width * 3;
				int nWidth = b.Width - 2;
				int nHeight = b.Height - 2;

				for (int y = 0; y < nHeight; ++y)
				{
					for (int x = 0; x < nWidth; ++x)
					{
						p[5 + stride] = (byte)Math.Min(Math.Max(((*(p2 + 2) * m.BL + *(p2 + 5) * m.BM + *(p2 + 8) * m.BR
														+ *(p2 + 2 + stride) * m.ML + *(p2 + 5 + stride) * m.MM + *(p2 + 8 + stride) * m.MR
														+ *(p2 + 2 + stride2) * m.OL + *(p2 + 5 + stride2) * m.OM + *(p2 + 8 + stride2) * m.OR) / m.F) + m.O, 0), 255);
						p[4 + stride] = (byte)Math.Min(Math.Max(((*(p2 + 1) * m.BL + *(p2 + 4) * m.BM + *(p2 + 7) * m.BR
														+ *(p2 + 1 + stride) * m.ML + *(p2 + 4 + stride) * m.MM + *(p2 + 7 + stride) * m.MR
														+ *(p2 + 1 + stride2) * m.OL + *(p2 + 4 + stride2) * m.OM + *(p2 + 7 + stride2) * m.OR) / m.F) + m.O, 0), 255);
						p[3 + stride] = (byte)Math.Min(Math.Max(((*(p2 + 0) * m.BL + *(p2 + 3) * m.BM + *(p2 + 6) * m.BR
														+ *(p2 + 0 + stride) * m.ML + *(p2 + 3 + stride) * m.MM + *(p2 + 6 + stride) * m.MR
														+ *(p2 + 0 + stride2) * m.OL + *(p2 + 3 + stride2) * m.OM + *(p2 + 6 + stride2) * m.OR) / m.F) + m.O, 0), 255);

						p += 3;
						p2 += 3;
					}
					p += nOffset;
					p2 += nOffset;
				}
			}
			b.UnlockBits(data);
			b2.UnlockBits(data2);
			return (true);
		}

		public static bool Smooth(Bitmap b, int nWeight)
		{
			ConvKernel m = new ConvKernel();
			m.SetAll(1);
			m.MM = nWeight;
			m.F = nWeight + 8;

			return (ImgFilter.Conv3x3(b, m));
		}

		public static bool GaussianBlur(Bitmap b, int nWeight)
		{
			ConvKernel m = new ConvKernel();
			m.SetAll(1);
			m.MM = nWeight;
			m.BM = m.ML = m.MR = m.OM = 2;
			m.F = nWeight + 12;

			return (ImgFilter.Conv3x3(b, m));
		}

		public static bool MeanRemoval(Bitmap b, int nWeight)
		{
			ConvKernel m = new ConvKernel();
			m.SetAll(-1);
			m.MM = nWeight;
			m.F = nWeight - 8;

			return (ImgFilter.Conv3x3(b, m));
		}

		public static bool Sharpen(Bitmap b, int nWeight)
		{
			ConvKernel m = new ConvKernel();
			m.SetAll(0);
			m.MM = nWeight;
			m.BM = m.ML = m.MR = m.OM = -2;
			m.F = nWeight - 8;

			return (ImgFilter.Conv3x3(b, m));
		}

		public static bool EmbossLaplacian(Bitmap b)
		{
			ConvKernel m = new ConvKernel();
			m.SetAll(-1);
			m.BM = m.ML = m.MR = m.OM = 0;
			m.MM = 4;
			m.O = 127;

			return (ImgFilter.Conv3x3(b, m));
		}

		public static bool EdgeDetectQuick(Bitmap b)
		{
			ConvKernel m = new ConvKernel();
			m.BL = m.BM = m.BR = -1;
			m.ML = m.MM = m.MR = 0;
			m.OL = m.OM = m.OR = 1;
			m.O = 127;

			return (ImgFilter.Conv3x3(b, m));
		}
	}
}
