using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace Raw2Thumb
{
	public partial class MainForm : Form
	{
		SimplePsd.CPSD psd = new SimplePsd.CPSD();
		Collection<string> files = new Collection<string>();

		string Raw = "*.3fr,*.arw,*.bay,*.bmq,*.cap,*.cine,*.cr2,*.crw,*.cs1,*.dc2,*.dcr,*.dng,*.drf,*.dsc,*.erf,*.fff,*.hdr,*.ia,*.iiq,*.k25,*.kc2,*.kdc,*.mdc,*.mef,*.mos,*.mrw,*.nef,*.nrw,*.orf,*.pef,*.psd,*.ptx,*.pxn,*.qtk,*.raf,*.raw,*.rdc,*.rw2,*.rwz,*.sr2,*.srf,*.sti";
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		private void Thumbnails()
		{
			Activate();
			string str = "No new photo found";
			if (files.Count > 0)
			{
				ListBox1.Items.Clear();
				String[] fileList = new String[files.Count];
				int Lst1Sel = 0;
				for (int i = 0; i <= files.Count - 1; i++)
				{
					string ext = Path.GetExtension(files[i]);
					string dir = Path.GetDirectoryName(files[i]) + Path.DirectorySeparatorChar;
					string name = Path.GetFileName(files[i]);
					string baseName = Path.GetFileNameWithoutExtension(files[i]);
					if (!File.Exists(dir + baseName + ".jpg") && !File.Exists(dir + name + ".jpg"))
					{
						ListBox1.Items.Add(baseName);
						fileList[Lst1Sel] = dir + baseName + ext;
						Lst1Sel += 1;
					}
				}
				if (Lst1Sel > 0)
				{
					var ask = MessageBox.Show("Found " + Lst1Sel + " new RAW images.\nCopy all as thumbnail?", "RAW", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (ask == DialogResult.Yes)
					{
						Bitmap img;
						for (int i = 0; i <= Lst1Sel - 1; i++)
						{
							ListBox1.SelectedIndex = i;
							Refresh();

							if (fileList[i].ToLower().EndsWith(".psd"))
							{
								int a = psd.Load(fileList[i]);
								if (a == 0)
									img = new Bitmap(Image.FromHbitmap(psd.GetHBitmap()));
								else
									img = null;
							}
							else
							{
								using (Process pr = new Process())
								{
									pr.StartInfo.FileName = "dcrawMS.exe";
									pr.StartInfo.Arguments = "-c -e -w \"" + fileList[i] + "\"";
									pr.StartInfo.RedirectStandardOutput = true;
									pr.StartInfo.UseShellExecute = false;
									pr.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
									pr.StartInfo.CreateNoWindow = true;
									pr.Start();
									try
									{
										img = new Bitmap(Image.FromStream(pr.StandardOutput.BaseStream));
									}
									catch (ArgumentException)
									{
										img = null;
									}
								}
							}
							if (img != null)
							{
								float ct = tbrContrast.Value / 10f;
								float lm = tbrBrightness.Value / 10f - 1;
								if (ct != 1 | lm != 0)
									RasterModule.ContrastHelderheid(img, ct, lm);
								img = RasterModule.ResizeImg(img, 240, 240, false, true, 20, 13);	// 240 px. thumbnail
								RasterModule.SaveImage(img, true, fileList[i] + ".jpg", 70);
								PictureBox1.Image = img;
							}
							else
								PictureBox1.Image = null;
							Refresh();
							Application.DoEvents();
						}
					}
					else
						Schoon();
				}
				else
				{
					ListBox1.Items.Add("(RAW-file list)");
					MessageBox.Show(str, "", MessageBoxButtons.OK);
				}
			}
			else
			MessageBox.Show(str, "", MessageBoxButtons.OK);
		}

		// a whole entry of Raw: no extension, or one that only begins a listed one, is no RAW file
		private bool IsRaw(string file)
		{
			return (Raw + ",").Contains("*" + Path.GetExtension(file).ToLowerInvariant() + ",");
		}

		private void Schoon()
		{
			ListBox1.Items.Clear();
			ListBox1.Items.Add("(RAW-file list)");
			PictureBox1.Image = null;
			files.Clear();
		}

		private void btnDropDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Schoon();
			string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
			foreach (string path in filePaths)
				if (IsRaw(path))
					files.Add(path);
			Thumbnails();
		}

		private void btnDropDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
				e.Effect = DragDropEffects.All;
			else
				e.Effect = DragDropEffects.None;
		}

		private void btnFolderClick(object sender, System.EventArgs e)
		{

			if (FolderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
				return;
			Schoon();
			string[] files2 = Directory.GetFiles(FolderBrowserDialog1.SelectedPath + Path.DirectorySeparatorChar, "*.*", SearchOption.TopDirectoryOnly);
			foreach (string file2 in files2)
				if (IsRaw(file2))
					files.Add(file2);
			Thumbnails();
		}

		private void btnSelectClick(object sender, System.EventArgs e)
		{
			OpenFileDialog1.Filter = "Adobe (*.dng)|*.dng|Adobe (*.psd)|*.psd|Apple (*.qtk)|*.qtk|Canon (*.cr2)|*.cr2|Canon (*.crw)|*.crw|Capture Shop (*.cs1)|*.cs1|Casio (*.bay)|*.bay|Digital (*.rdc)|*.rdc|Epson (*.erf)|*.erf|Fuji (*.raf)|*.raf|Hasselblad (*.3fr)|*.3fr|Imacon (*.fff)|*.fff|Kodak (*.dc2)|*.dc2|Kodak (*.dcr)|*.dcr|Kodak (*.drf)|*.drf|Kodak (*.dsc)|*.dsc|Kodak (*.k25)|*.k25|Kodak (*.kc2)|*.kc2|Kodak (*.kdc)|*.kdc|Leaf (*.hdr)|*.hdr|Logitech (*.pxn)|*.pxn|Mamiya (*.mef)|*.mef|Mamiya (*.mos)|*.mos|Minolta (*.mdc)|*.mdc|Minolta (*.mrw)|*.mrw|Nikon (*.nef)|*.nef|Nikon (*.nrw)|*.nrw|NuCore (*.bmq)|*.bmq|Olympus (*.orf)|*.orf|Panasonic (*.raw)|*.raw|Panasonic (*.rw2)|*.rw2|Pentax (*.pef)|*.pef|Pentax (*.ptx)|*.ptx|Phantom (*.cine)|*.cine|Phase One (*.cap)|*.cap|Phase One (*.iiq)|*.iiq|Rawzor (*.rwz)|*.rwz|Sinar (*.ia)|*.ia|Sinar (*.sti)|*.sti|Sony (*.arw)|*.arw|Sony (*.sr2)|*.sr2|Sony (*.srf)|*.srf";
			OpenFileDialog1.Multiselect = true;
			OpenFileDialog1.RestoreDirectory = true;
			if (OpenFileDialog1.ShowDialog() == DialogResult.Cancel)
				return;
			Schoon();
			foreach (string file2 in OpenFileDialog1.FileNames)
				if (IsRaw(file2))
					files.Add(file2);
			Thumbnails();
		}

		private void MainFormLoad(object sender, EventArgs e)
		{
			Location = new System.Drawing.Point(0, 0);
			ListBox1.Height = 238;
		}

		private void LinkLabel1LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.photo-tools.example");
		}
	}
}
