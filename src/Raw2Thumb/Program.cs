/*
 * Starts the Windows Forms message loop with MainForm on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace Raw2Thumb
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
