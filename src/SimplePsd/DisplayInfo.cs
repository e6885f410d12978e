namespace SimplePsd
{
	/// <summary>
	/// Display Information of PSD
	/// </summary>
	public class DisplayInfo
	{
		// MEMBERS
		public short ColourSpace;
		public short[] Colour = new short[4];
		public short Opacity;
		public bool kind;
		public byte padding;

		// MEMBER FUNCTIONS
		public DisplayInfo()
		{
			ColourSpace = -1;
			for(int i = 0; i < 4; ++i)
				Colour[i] = 0;
			Opacity = -1;
			kind = false;
			padding = 0;
		}
	}
}
