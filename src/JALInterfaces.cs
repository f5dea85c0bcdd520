using System;
using System.Drawing;

namespace JALInterfaces
{
	/// <summary>
	/// A shape that knows where it stands, how large it is, its colour and pen width, and how to
	/// draw itself.
	/// </summary>
	public interface IDrawableShape
	{
		Point Position { get; set; }
		int Size { get; set; }
		Color Color { get; set; }
		int BrushWidth { get; set; }
		void DrawYourself(Graphics g);
	}

	/// <summary>
	/// Holds the values every shape shares; each shape draws itself in its own way.
	/// </summary>
	public abstract class AbstractDrawableShape : IDrawableShape
	{
		private Point position;
		private int size;
		private Color color;
		private int brushWidth;

		public Point Position
		{
			get { return position; }
			set { position = value; }
		}
		public int Size
		{
			get { return size; }
			set { size = value; }
		}
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}
		public int BrushWidth
		{
			get { return brushWidth; }
			set { brushWidth = value; }
		}

		public abstract void DrawYourself(Graphics g);
	}
}
