namespace SimplePsd
{
	/// <summary>
	/// Header Information of PSD
	/// </summary>
	public class HeaderInfo
	{
		// MEMBERS
		public short nChannels;
		public int nHeight;
		public int nWidth;
		public short nBitsPerPixel;
		public short nColourMode;

		// MEMBERS FUNCTIONS
		public HeaderInfo()
		{
			nChannels = -1;
			nHeight = -1;
			nWidth = -1;
			nBitsPerPixel = -1;
			nColourMode = -1;
		}
	}
}
