/*
 * Drives a subclass of Form1 through its protected mouse handler and its menu items, then checks
 * pixels in a DrawToBitmap copy of the form. The assembly attribute makes tests run one at a time,
 * because each one shows a real window.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TestDrawFactory;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormTests
{
	class TestForm : Form1
	{
		public void MouseUpAt(int x, int y)
		{
			// OnMouseUp is protected, so the subclass calls it directly with a single left click
			// and no wheel movement.
			OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		}

		public MenuItem TopMenu(string text)
		{
			// Single throws unless exactly one top-level item has this text, so a renamed menu
			// fails the test.
			return Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
		}

		public void Choose(string menu, string item)
		{
			TopMenu(menu).MenuItems.Cast<MenuItem>().Single(m => m.Text == item).PerformClick();
		}

		public Bitmap Painted()
		{
			Bitmap bitmap = new Bitmap(Width, Height);
			// DrawToBitmap makes the form paint into the bitmap, so the pixels come from a new
			// paint pass.
			DrawToBitmap(bitmap, new Rectangle(0, 0, Width, Height));
			return bitmap;
		}
	}

	static TestForm Shown()
	{
		TestForm form = new TestForm();
		form.Show();
		return form;
	}

	static int Argb(Bitmap bitmap, int x, int y)
	{
		return bitmap.GetPixel(x, y).ToArgb();
	}

	[Fact]
	public void StartsAsDrawWithItsSixMenus()
	{
		using (TestForm form = Shown())
		{
			Assert.Equal("Draw", form.Text);
			Assert.Equal(new[] { "File", "Shape", "Color", "Size", "Brush", "Help" },
				form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
		}
	}

	[Fact]
	public void MouseUpDrawsABlackSquareThatARepaintDrawsAgain()
	{
		using (TestForm form = Shown())
		{
			form.MouseUpAt(50, 40);
			Bitmap bitmap = form.Painted();
			Assert.Equal(Color.Black.ToArgb(), Argb(bitmap, 50, 40));
			Assert.Equal(Color.Black.ToArgb(), Argb(bitmap, 70, 60));
			// Two black pixels with a non-black pixel between them mean an outline, not a filled
			// shape.
			Assert.NotEqual(Color.Black.ToArgb(), Argb(bitmap, 60, 50));
		}
	}

	[Fact]
	public void ColorSizeAndBrushShapeTheNextSquareOnlyAndLaterShapesPaintOverEarlier()
	{
		using (TestForm form = Shown())
		{
			form.MouseUpAt(50, 40);
			form.Choose("Color", "Red");
			form.Choose("Size", "Large");
			form.Choose("Brush", "Thick");
			form.MouseUpAt(70, 40);
			Bitmap bitmap = form.Painted();
			Assert.Equal(Color.Red.ToArgb(), Argb(bitmap, 110, 80));
			Assert.Equal(Color.Red.ToArgb(), Argb(bitmap, 72, 70));
			Assert.Equal(Color.Red.ToArgb(), Argb(bitmap, 70, 50));
			// The earlier shape stays black, so the colour, size and brush choices changed only
			// the later shape.
			Assert.Equal(Color.Black.ToArgb(), Argb(bitmap, 50, 50));
		}
	}

	[Fact]
	public void ClearScreenLeavesNothingToRepaint()
	{
		using (TestForm form = Shown())
		{
			form.MouseUpAt(50, 40);
			form.Choose("File", "Clear Screen");
			Assert.NotEqual(Color.Black.ToArgb(), Argb(form.Painted(), 50, 40));
		}
	}

	[Fact]
	public void ExitClosesTheForm()
	{
		TestForm form = Shown();
		// Choose matches Text exactly, so the ampersand mnemonic marker is part of the name.
		form.Choose("File", "E&xit");
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void MouseUpAtNegativeCoordinatesKeepsNoShape()
	{
		using (TestForm form = Shown())
		{
			form.MouseUpAt(-5, 10);
			Assert.NotEqual(Color.Black.ToArgb(), Argb(form.Painted(), 15, 20));
		}
	}

	[Fact]
	public void ShapeMenuListsTheFactoryTypesAndEachDrawsItsOwnShape()
	{
		using (TestForm form = Shown())
		{
			// OrderBy makes the check independent of the order of the menu items.
			Assert.Equal(new[] { "Circle", "Square" },
				form.TopMenu("Shape").MenuItems.Cast<MenuItem>().Select(m => m.Text).OrderBy(t => t));

			form.Choose("Shape", "Circle");
			form.MouseUpAt(50, 40);
			form.Choose("Shape", "Square");
			form.MouseUpAt(150, 40);
			Bitmap bitmap = form.Painted();
			Assert.Equal(Color.Black.ToArgb(), Argb(bitmap, 60, 40));
			// Black at (60,40) but not at the click point tells the circle apart from the square,
			// which is black at its click point.
			Assert.NotEqual(Color.Black.ToArgb(), Argb(bitmap, 50, 40));
			Assert.Equal(Color.Black.ToArgb(), Argb(bitmap, 150, 40));
		}
	}
}
