/*
 * xUnit tests that drive MainForm through its drop, folder and file-selection buttons on copies of
 * a DNG and a PSD in a fresh temporary folder. Each test checks the list, the thumbnails written
 * and the dialog texts. Because dialogs are answered from the answers queue, a test enqueues
 * button texts in the order the dialogs will appear before it triggers the action. The texts land
 * in said for comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Raw2Thumb.Tests
{
	// MainForm under Xvfb, with stubs/ on PATH for dcrawMS.exe; its modal dialogs are answered on the UI thread.
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets its own folder, and Dispose
		/// deletes it.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		readonly MainForm form = new MainForm();
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, including inside a modal dialog's message
		/// loop. That is what lets it answer dialogs while the form's handler is blocked.
		/// </summary>
		readonly Timer timer = new Timer { Interval = 100 };
		readonly Queue<string> answers = new Queue<string>();
		readonly List<string> said = new List<string>();
		static readonly string[] photos = { "photo.dng", "rgb.psd" };

		public MainFormTests()
		{
			Directory.CreateDirectory(dir);
			foreach (string name in photos)
				File.Copy(PsdTests.Data(name), Path.Combine(dir, name));
			// each dialog that opens is noted (a message box by its text) and answered with the next button, or closed
			timer.Tick += (s, e) =>
			{
				// OpenForms is copied first because clicking or closing a dialog changes that
				// collection during the loop.
				foreach (Form f in new ArrayList(Application.OpenForms))
					if (f != form && f.Visible)
					{
						// A private msgbox_text field is read by reflection. When the form type
						// has none, its caption is recorded instead.
						said.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) ?? f.Text);
						// With the queue empty, the null answer matches no button, so the dialog
						// is simply closed.
						string answer = answers.Count > 0 ? answers.Dequeue() : null;
						Button button = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
						if (button != null)
							button.PerformClick();
						else
							f.Close();
					}
			};
			timer.Start();
			form.Show();
		}

		public void Dispose()
		{
			timer.Dispose();
			form.Dispose();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Thumbnails keep the source extension, for example photo.dng.jpg.
		/// </summary>
		string Jpg(string name) => Path.Combine(dir, name + ".jpg");

		// the photos are dropped with a folder and a file that is no photo
		void Drop()
		{
			// OnDragDrop is protected, so it is invoked by reflection. The folder and text file
			// must be passed over without being listed.
			var data = new DataObject(DataFormats.FileDrop, photos.Concat(new[] { "sub", "notes.txt" }).Select(n => Path.Combine(dir, n)).ToArray());
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form.btnDrop, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All) });
		}

		void AssertConverted(params string[] unreadable)
		{
			// The list holds base names without extension. Names of files that were listed but
			// failed conversion are passed as extra expected entries.
			Assert.Equal(new[] { "photo", "rgb" }.Concat(unreadable).OrderBy(s => s), form.ListBox1.Items.Cast<string>().OrderBy(s => s));
			foreach (string name in photos)
				using (var thumb = Image.FromFile(Jpg(name)))
					Assert.Equal(240, Math.Max(thumb.Width, thumb.Height));
			Assert.NotNull(form.PictureBox1.Image);
		}

		[Fact]
		public void StartsWithItsBackgroundAndTheListHeightOfItsLoadHandler()
		{
			Assert.NotNull(form.PictureBox1.BackgroundImage);
			Assert.Equal(238, form.ListBox1.Height);
		}

		[Fact]
		public void DropConvertsNewFilesOnlyAndNothingWhenDeclined()
		{
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			File.WriteAllText(Path.Combine(dir, "notes.txt"), "");
			answers.Enqueue("Yes");
			Drop();
			AssertConverted();
			// The write time shows whether the second drop rewrote the thumbnail.
			DateTime written = File.GetLastWriteTimeUtc(Jpg("photo.dng"));

			// Both thumbnails now exist, so the dialog expected here is "No new photo found".
			answers.Enqueue("OK");
			Drop();
			Assert.Equal(written, File.GetLastWriteTimeUtc(Jpg("photo.dng")));

			File.Delete(Jpg("photo.dng"));
			File.Delete(Jpg("rgb.psd"));
			// Declining leaves only the placeholder entry and writes no JPEG.
			answers.Enqueue("No");
			Drop();
			Assert.Equal(new[] { "(RAW-file list)" }, form.ListBox1.Items.Cast<string>());
			Assert.Empty(Directory.GetFiles(dir, "*.jpg"));
			Assert.Equal(new[] { "Found 2 new RAW images.\nCopy all as thumbnail?", "No new photo found", "Found 2 new RAW images.\nCopy all as thumbnail?" }, said);
		}

		[Fact]
		public void FolderConvertsItsRawFilesOnly()
		{
			foreach (string name in new[] { "notes.txt", "README", "notes.c" })
				File.WriteAllText(Path.Combine(dir, name), "");
			// The preset path is accepted by answering OK in the folder dialog. Yes then confirms
			// the conversion.
			form.FolderBrowserDialog1.SelectedPath = dir;
			answers.Enqueue("OK");
			answers.Enqueue("Yes");
			form.btnFolder.PerformClick();
			AssertConverted();
			Assert.Equal(2, Directory.GetFiles(dir, "*.jpg").Length);
		}

		[Fact]
		public void SelectionConvertsTheChosenFilesAndGoesOnPastOneDcrawCannotRead()
		{
			File.WriteAllText(Path.Combine(dir, "bad.dng"), "");
			form.OpenFileDialog1.InitialDirectory = dir;
			// Several files are selected by giving their names quoted in FileName. bad.dng is
			// empty, so it is still listed as "bad" but gets no thumbnail.
			form.OpenFileDialog1.FileName = "\"bad.dng\" \"photo.dng\" \"rgb.psd\"";
			answers.Enqueue("Open");
			answers.Enqueue("Yes");
			form.btnSelect.PerformClick();
			AssertConverted("bad");
			Assert.False(File.Exists(Jpg("bad.dng")));
		}
	}
}
