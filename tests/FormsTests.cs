/*
 * Tests the Belvanor.Forms controls. Small subclasses call the protected OnKeyDown,
 * OnPaintBackground and OnDrawItem hooks directly, so no window needs to be shown. The tests then
 * check the text, pixel colours or drawing bounds that result.
 */
using System.Drawing;
using System.Windows.Forms;
using Belvanor.Forms;
using Xunit;

namespace Belvanor.Tests
{
	public class FormsTests
	{
		/// <summary>
		/// Exposes the protected key handlers so the test can feed key presses one at a time.
		/// </summary>
		class TypedHotkeyEdit : HotkeyEdit
		{
			public void Down(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
			public void Up(Keys keys) { OnKeyUp(new KeyEventArgs(keys)); }
		}

		[Fact]
		public void HotkeyEditShowsKeys()
		{
			TypedHotkeyEdit edit = new TypedHotkeyEdit();
			edit.KeyData = Keys.Control | Keys.Shift | Keys.F5;
			Assert.Equal("Ctrl + Shift + F5", edit.Text);
			edit.KeyData = Keys.Shift | Keys.ShiftKey;
			// A combination made only of the Shift modifier and ShiftKey shows the no-key text.
			Assert.Equal("(なし)", edit.Text);

			// a typed combination stays when its keys are released
			edit.Down(Keys.Control | Keys.ControlKey);
			// Ctrl is pressed first, then F5 with Ctrl held, and the keys are released in the
			// opposite order. KeyData must still be Ctrl+F5 after the last release.
			edit.Down(Keys.Control | Keys.F5);
			edit.Up(Keys.Control | Keys.F5);
			edit.Up(Keys.ControlKey);
			Assert.Equal(Keys.Control | Keys.F5, edit.KeyData);
			Assert.Equal("Ctrl + F5", edit.Text);
		}

		/// <summary>
		/// Paints a 40x40 red-to-blue panel into a bitmap with DrawToBitmap, so pixels can be
		/// sampled.
		/// </summary>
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

		/// <summary>
		/// The thresholds allow for blending near the edges while still telling the two ends apart.
		/// </summary>
		static bool Reddish(Color c) { return c.R > 200 && c.B < 55; }
		static bool Bluish(Color c) { return c.B > 200 && c.R < 55; }

		[Fact]
		public void GradationPanelPaintsAlongGradientType()
		{
			Bitmap horizontal = Paint(GradientStyle.Horizontal);
			Assert.True(Reddish(horizontal.GetPixel(0, 20)));
			Assert.True(Bluish(horizontal.GetPixel(39, 20)));
			// In a horizontal gradient every column has one colour, so the top and bottom pixels
			// of column 0 match.
			Assert.Equal(horizontal.GetPixel(0, 0), horizontal.GetPixel(0, 39));

			Bitmap vertical = Paint(GradientStyle.Vertical);
			Assert.True(Reddish(vertical.GetPixel(20, 0)));
			Assert.True(Bluish(vertical.GetPixel(20, 39)));
			// In a vertical gradient every row has one colour, so the left and right pixels of row
			// 0 match.
			Assert.Equal(vertical.GetPixel(0, 0), vertical.GetPixel(39, 0));
		}

		class ClippedPanel : GradationPanel
		{
			/// <summary>
			/// Lets the test repaint with a clip rectangle smaller than the panel.
			/// </summary>
			public void PaintPart(Graphics g, Rectangle clip) { OnPaintBackground(new PaintEventArgs(g, clip)); }
		}

		[Fact]
		public void GradationPanelSpansWholePanelWhenPartlyRepainted()
		{
			ClippedPanel panel = new ClippedPanel();
			panel.Size = new Size(40, 40);
			panel.StartColor = Color.Red;
			panel.FinishColor = Color.Blue;
			Bitmap bmp = new Bitmap(40, 40);
			using (Graphics g = Graphics.FromImage(bmp))
				panel.PaintPart(g, new Rectangle(20, 0, 20, 40));
			// Only the right half, x from 20 to 39, is repainted. If the gradient spanned just the
			// clip, x=20 would be pure red; instead it is a middle tone and x=39 is blue.
			Assert.False(Reddish(bmp.GetPixel(20, 20)));
			Assert.True(Bluish(bmp.GetPixel(39, 20)));
		}

		class DrawnIconListBox : IconListBox
		{
			public DrawnIconListBox() { IconSize = new Size(16, 16); Items.Add("曲"); }
			public void Draw(Graphics g, Rectangle bounds) { OnDrawItem(new DrawItemEventArgs(g, Font, bounds, 0, DrawItemState.None)); }
		}

		[Fact]
		public void IconListBoxGivesTextTheItemHeight()
		{
			DrawnIconListBox box = new DrawnIconListBox();
			Rectangle icon = Rectangle.Empty, text = Rectangle.Empty;
			box.DrawIcon += delegate(object sender, DrawItemEventArgs e) { icon = e.Bounds; };
			box.DrawText += delegate(object sender, DrawItemEventArgs e) { text = e.Bounds; };
			using (Bitmap bmp = new Bitmap(100, 100))
			using (Graphics g = Graphics.FromImage(bmp))
				box.Draw(g, new Rectangle(0, 40, 100, 30));
			// Worked bounds for an item at (0,40) sized 100x30. The 16x16 icon is centred
			// vertically at 40+(30-16)/2=47. The text starts at x=16 with width 100-16=84 and
			// keeps the full 30-pixel height.
			Assert.Equal(new Rectangle(0, 47, 16, 16), icon);
			Assert.Equal(new Rectangle(16, 40, 84, 30), text);
		}

		static TextBox Box(ReferEdit edit)
		{
			// Reaches the inner text box by its control name.
			return (TextBox)edit.Controls["inplaceTextBox"];
		}

		[Fact]
		public void ReferEditShowsFileNameAndRaisesChange()
		{
			ReferEdit edit = new ReferEdit();
			int changed = 0;
			edit.FileNameChanged += delegate { changed++; };
			edit.FileName = @"C:\a\c\f.txt";
			// Setting the same FileName a second time raises no second FileNameChanged.
			edit.FileName = @"C:\a\c\f.txt";
			Assert.Equal(@"C:\a\c\f.txt", Box(edit).Text);
			Assert.Equal(1, changed);

			edit.BaseDirectory = @"C:\a\b";
			edit.ShowRelative = true;
			// With the base folder C:\a\b, only the displayed text becomes relative. FileName
			// keeps the absolute path.
			Assert.Equal(@"..\c\f.txt", Box(edit).Text);
			Assert.Equal(@"C:\a\c\f.txt", edit.FileName);
		}

		[Fact]
		public void ReferEditTextSetsFileNameOrDirectory()
		{
			ReferEdit edit = new ReferEdit();
			Box(edit).Text = "song.mp3";
			Assert.Equal("song.mp3", edit.FileName);

			// After switching to a folder browser, typed text goes to Directory and FileName keeps
			// its earlier value.
			edit.ReferType = ReferType.FolderBrowserNewFolder;
			Box(edit).Text = "music";
			Assert.Equal("music", edit.Directory);
			Assert.Equal("song.mp3", edit.FileName);
		}
	}
}
