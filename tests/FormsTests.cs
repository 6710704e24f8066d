using System.Drawing;
using System.Windows.Forms;
using Belvanor.Forms;
using Xunit;

namespace Belvanor.Tests
{
	public class FormsTests
	{
		[Fact]
		public void HotkeyEditShowsKeys()
		{
			HotkeyEdit edit = new HotkeyEdit();
			edit.KeyData = Keys.Control | Keys.Shift | Keys.F5;
			Assert.Equal("Ctrl + Shift + F5", edit.Text);
			edit.KeyData = Keys.Shift | Keys.ShiftKey;
			Assert.Equal("(なし)", edit.Text);
		}

		static Bitmap Paint(GradientStyle style)
		{
			GradationPanel panel = new GradationPanel();
			panel.Size = new Size(40, 40);
			panel.StartColor = Color.Red;
			panel.FinishColor = Color.Blue;
			panel.GradientType = style;
			Bitmap bmp = new Bitmap(40, 40);
			panel.DrawToBitmap(bmp, new Rectangle(0, 0, 40, 40));
			return bmp;
		}

		static bool Reddish(Color c) { return c.R > 200 && c.B < 55; }
		static bool Bluish(Color c) { return c.B > 200 && c.R < 55; }

		[Fact]
		public void GradationPanelPaintsAlongGradientType()
		{
			Bitmap horizontal = Paint(GradientStyle.Horizontal);
			Assert.True(Reddish(horizontal.GetPixel(0, 20)));
			Assert.True(Bluish(horizontal.GetPixel(39, 20)));
			Assert.Equal(horizontal.GetPixel(0, 0), horizontal.GetPixel(0, 39));

			Bitmap vertical = Paint(GradientStyle.Vertical);
			Assert.True(Reddish(vertical.GetPixel(20, 0)));
			Assert.True(Bluish(vertical.GetPixel(20, 39)));
			Assert.Equal(vertical.GetPixel(0, 0), vertical.GetPixel(39, 0));
		}

		static TextBox Box(ReferEdit edit)
		{
			return (TextBox)edit.Controls["inplaceTextBox"];
		}

		[Fact]
		public void ReferEditShowsFileNameAndRaisesChange()
		{
			ReferEdit edit = new ReferEdit();
			int changed = 0;
			edit.FileNameChanged += delegate { changed++; };
			edit.FileName = @"C:\a\c\f.txt";
			edit.FileName = @"C:\a\c\f.txt";
			Assert.Equal(@"C:\a\c\f.txt", Box(edit).Text);
			Assert.Equal(1, changed);

			edit.BaseDirectory = @"C:\a\b";
			edit.ShowRelative = true;
			Assert.Equal(@"..\c\f.txt", Box(edit).Text);
			Assert.Equal(@"C:\a\c\f.txt", edit.FileName);
		}

		[Fact]
		public void ReferEditTextSetsFileNameOrDirectory()
		{
			ReferEdit edit = new ReferEdit();
			Box(edit).Text = "song.mp3";
			Assert.Equal("song.mp3", edit.FileName);

			edit.ReferType = ReferType.FolderBrowserNewFolder;
			Box(edit).Text = "music";
			Assert.Equal("music", edit.Directory);
			Assert.Equal("song.mp3", edit.FileName);
		}
	}
}
