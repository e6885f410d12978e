namespace Raw2Thumb
{
	public class ConvKernel
	{
		public int BL=0;
		public int BM=0;
		public int BR=0;
		public int ML=0;
		public int MM=1;
		public int MR=0;
		public int OL=0;
		public int OM=0;
		public int OR=0;
		public int O=0;
		public int F=1;

		public void SetAll(int nVal)
		{
			BL = BM = BR = ML = MM = MR = OL=OM=OR = nVal;
		}
	}
}
