namespace SimplePsd
{
	/// <summary>
	/// Image resource structure of PSD
	/// </summary>
	public class ImageResource
	{
		// MEMBERS
		public int nLength;
		public byte[] OSType = new byte[4];
		public short nID;
		public byte[] Name;
		public int nSize;

		// MEMBER FUNCTIONS
		public void Reset()
		{
			nLength = -1;
			for(int i =0; i< 4; ++i)
				OSType[i] = 0;
			nID = -1;
			nSize = -1;
		}

		public ImageResource()
		{
			Reset();
		}
	}
}
