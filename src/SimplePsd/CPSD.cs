/*
 * Reads the composite image stored at the end of a Photoshop PSD file into a 24-bit bitmap. Load
 * checks the big-endian header and skips the three length-prefixed sections. It then reads each
 * colour channel's rows, raw or PackBits-compressed, into a BGR buffer and copies that into the
 * bitmap. GetHBitmap hands the bitmap out as a GDI handle, so it needs a Load that returned 0
 * first. Refusals return -1 (bad signature or version), -2 (unsupported mode, channel count or
 * depth) or -3 (unknown compression).
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SimplePsd
{
	/// <summary>
	/// Reader of the merged image of a PSD (Grayscale or RGB, 8 or 16 bits, raw or RLE)
	/// </summary>
	public class CPSD
	{
		// MEMBERS
		private HeaderInfo header = new HeaderInfo();
		/// <summary>
		/// Null until Load succeeds.
		/// </summary>
		private Bitmap bitmap;

		// MEMBER FUNCTIONS
		public int Load(string fileName)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
			{
				if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "8BPS" || ReadShort(reader) != 1)
					return -1;
				reader.ReadBytes(6);	// reserved
				header.nChannels = ReadShort(reader);
				header.nHeight = ReadInt(reader);
				header.nWidth = ReadInt(reader);
				header.nBitsPerPixel = ReadShort(reader);
				header.nColourMode = ReadShort(reader);
				// In PSD colour mode 3 is RGB and 1 is grayscale. Any other mode, such as CMYK, is
				// refused just below.
				int nColours = header.nColourMode == 3 ? 3 : 1;
				if ((header.nColourMode != 1 && header.nColourMode != 3) || header.nChannels < nColours
					|| (header.nBitsPerPixel != 8 && header.nBitsPerPixel != 16))
					return -2;

				// colour mode data, image resources, layer and mask information
				for (int i = 0; i < 3; ++i)
					reader.BaseStream.Seek(ReadInt(reader), SeekOrigin.Current);

				short nCompression = ReadShort(reader);
				if (nCompression != 0 && nCompression != 1)
					return -3;
				// The RLE byte-count table covers every channel, extras included. It is skipped
				// because UnpackBits stops on its own at each row's length.
				if (nCompression == 1)
					reader.ReadBytes(header.nChannels * header.nHeight * 2);	// byte counts of every row

				// For 16-bit data each sample is two big-endian bytes, and row[x * nBytes] takes
				// only the high byte. For example, 0x0A0B becomes 0x0A.
				int nBytes = header.nBitsPerPixel / 8;
				int nRowLength = header.nWidth * nBytes;
				int nStride = header.nWidth * 3;
				byte[] pixels = new byte[nStride * header.nHeight];
				// channels are stored one after the other; extra channels such as alpha are left unread
				for (int c = 0; c < nColours; ++c)
					for (int y = 0; y < header.nHeight; ++y)
					{
						byte[] row = nCompression == 0 ? reader.ReadBytes(nRowLength) : UnpackBits(reader, nRowLength);
						for (int x = 0; x < header.nWidth; ++x)
						{
							// The colour planes come in order red, green, blue, and i + 2 - c
							// stores them as R at i + 2, G at i + 1, B at i.
							int i = y * nStride + x * 3;	// BGR order
							if (nColours == 1)
								pixels[i] = pixels[i + 1] = pixels[i + 2] = row[x * nBytes];
							else
								pixels[i + 2 - c] = row[x * nBytes];
						}
					}

				bitmap = new Bitmap(header.nWidth, header.nHeight, PixelFormat.Format24bppRgb);
				BitmapData data = bitmap.LockBits(new Rectangle(0, 0, header.nWidth, header.nHeight),
					ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
				// Rows are copied one by one because the bitmap's stride is padded to a multiple
				// of 4. A width of 3 gives a buffer stride of 9 but a bitmap stride of 12.
				for (int y = 0; y < header.nHeight; ++y)
					Marshal.Copy(pixels, y * nStride, data.Scan0 + y * data.Stride, nStride);
				bitmap.UnlockBits(data);
			}
			return 0;
		}

		public IntPtr GetHBitmap()
		{
			return bitmap.GetHbitmap();
		}

		/// <summary>
		/// PackBits decoding: a header n from 0 to 127 copies the next n + 1 bytes; -1 to -127
		/// repeats the next byte 1 - n times (for example, -3 gives 4 copies); -128 is skipped.
		/// </summary>
		private static byte[] UnpackBits(BinaryReader reader, int nLength)
		{
			byte[] row = new byte[nLength];
			int n = 0;
			while (n < nLength)
			{
				int nHeader = (sbyte)reader.ReadByte();
				if (nHeader >= 0)
				{
					reader.Read(row, n, nHeader + 1);
					n += nHeader + 1;
				}
				else if (nHeader != -128)
				{
					byte value = reader.ReadByte();
					for (int i = 0; i < 1 - nHeader; ++i)
						row[n++] = value;
				}
			}
			return row;
		}

		/// <summary>
		/// PSD numbers are big-endian, so the first byte is the high one.
		/// </summary>
		private static short ReadShort(BinaryReader reader)
		{
			byte[] b = reader.ReadBytes(2);
			return (short)(b[0] << 8 | b[1]);
		}

		private static int ReadInt(BinaryReader reader)
		{
			byte[] b = reader.ReadBytes(4);
			return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
		}
	}
}
