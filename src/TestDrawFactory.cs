/*
 * A Windows Forms drawing program in which each mouse release draws one outline shape and keeps it
 * in a history list, which the paint handler redraws. A small factory maps simple type names to
 * shape classes. The constructor registers the classes, and on load each registered name becomes
 * an entry in the Shape menu. Choosing a menu entry sets the current shape name, color, size or
 * pen width, and later clicks read these settings. Clear empties the history and forces a repaint.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using JALInterfaces;

namespace TestDrawFactory
{
	public class Form1 : Form
	{
		private TypeBasedDrawableFactory typeFactory;
		/// <summary>
		/// Holds every shape drawn since the last Clear, in drawing order, so that a repaint can
		/// rebuild the picture.
		/// </summary>
		private ArrayList drawHistory;
		private Container components;
		private Color color;
		private int brushWidth;
		private int size;
		private Point position;
		private string currentShape;

		/// <summary>
		/// These presets are assigned in the constructor, and the Size and Brush menu handlers copy
		/// them into size and brushWidth.
		/// </summary>
		private readonly int BRUSH_WIDTH_THIN;
		private readonly int BRUSH_WIDTH_MEDIUM;
		private readonly int BRUSH_WIDTH_THICK;
		private readonly int SIZE_SMALL;
		private readonly int SIZE_MEDIUM;
		private readonly int SIZE_LARGE;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			BRUSH_WIDTH_THIN = 1;
			BRUSH_WIDTH_MEDIUM = 3;
			BRUSH_WIDTH_THICK = 5;
			SIZE_SMALL = 10;
			SIZE_MEDIUM = 20;
			SIZE_LARGE = 40;

			drawHistory = new ArrayList();
			typeFactory = new TypeBasedDrawableFactory();
			// Types are registered under Type.Name, and this must happen before Form1_Load turns
			// the keys into Shape menu entries.
			typeFactory.Add(typeof(Square));
			typeFactory.Add(typeof(Circle));

			// The default must equal a registered key. "Square" matches typeof(Square).Name.
			currentShape = "Square";
			color = Color.Black;
			size = SIZE_MEDIUM;
			brushWidth = BRUSH_WIDTH_THIN;
		}

		// draw shapes found in history
		// Called by the runtime upon Form Invalidation
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// This Graphics belongs to the paint event, so it is not disposed here.
			Graphics g = e.Graphics;
			// use a foreach to iterate over the elements of the arraylist and call DrawYourself on each one
			foreach(IDrawableShape shape in drawHistory)
			{
				// Shapes are redrawn in insertion order, so a later shape is painted over an
				// earlier one where they overlap.
				shape.DrawYourself(g);
			}
		}
    
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemClear;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemShape;
		private System.Windows.Forms.MenuItem menuItemColor;
		private System.Windows.Forms.MenuItem menuItemColorBlack;
		private System.Windows.Forms.MenuItem menuItemColorRed;
		private System.Windows.Forms.MenuItem menuItemColorGreen;
		private System.Windows.Forms.MenuItem menuItemColorBlue;
		private System.Windows.Forms.MenuItem menuItemSize;
		private System.Windows.Forms.MenuItem menuItemSizeSmall;
		private System.Windows.Forms.MenuItem menuItemSizeMedium;
		private System.Windows.Forms.MenuItem menuItemSizeLarge;
		private System.Windows.Forms.MenuItem menuItemBrush;
		private System.Windows.Forms.MenuItem menuItemBrushThin;
		private System.Windows.Forms.MenuItem menuItemBrushMedium;
		private System.Windows.Forms.MenuItem menuItemBrushThick;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemHelpAbout;

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemClear = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemShape = new System.Windows.Forms.MenuItem();
			this.menuItemColor = new System.Windows.Forms.MenuItem();
			this.menuItemColorBlack = new System.Windows.Forms.MenuItem();
			this.menuItemColorRed = new System.Windows.Forms.MenuItem();
			this.menuItemColorGreen = new System.Windows.Forms.MenuItem();
			this.menuItemColorBlue = new System.Windows.Forms.MenuItem();
			this.menuItemSize = new System.Windows.Forms.MenuItem();
			this.menuItemSizeSmall = new System.Windows.Forms.MenuItem();
			this.menuItemSizeMedium = new System.Windows.Forms.MenuItem();
			this.menuItemSizeLarge = new System.Windows.Forms.MenuItem();
			this.menuItemBrush = new System.Windows.Forms.MenuItem();
			this.menuItemBrushThin = new System.Windows.Forms.MenuItem();
			this.menuItemBrushMedium = new System.Windows.Forms.MenuItem();
			this.menuItemBrushThick = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemFile,
																					  this.menuItemShape,
																					  this.menuItemColor,
																					  this.menuItemSize,
																					  this.menuItemBrush,
																					  this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemClear,
																						 this.menuItemExit});
			this.menuItemFile.Text = "File";
			// 
			// menuItemClear
			// 
			this.menuItemClear.Index = 0;
			this.menuItemClear.Text = "Clear Screen";
			this.menuItemClear.Click += new System.EventHandler(this.menuItemClear_Click);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 1;
			this.menuItemExit.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemShape
			// 
			this.menuItemShape.Index = 1;
			this.menuItemShape.Text = "Shape";
			// 
			// menuItemColor
			// 
			this.menuItemColor.Index = 2;
			this.menuItemColor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemColorBlack,
																						  this.menuItemColorRed,
																						  this.menuItemColorGreen,
																						  this.menuItemColorBlue});
			this.menuItemColor.Text = "Color";
			// 
			// menuItemColorBlack
			// 
			this.menuItemColorBlack.Index = 0;
			this.menuItemColorBlack.Text = "Black";
			this.menuItemColorBlack.Click += new System.EventHandler(this.menuItemColorBlack_Click);
			// 
			// menuItemColorRed
			// 
			this.menuItemColorRed.Index = 1;
			this.menuItemColorRed.Text = "Red";
			this.menuItemColorRed.Click += new System.EventHandler(this.menuItemColorRed_Click);
			// 
			// menuItemColorGreen
			// 
			this.menuItemColorGreen.Index = 2;
			this.menuItemColorGreen.Text = "Green";
			this.menuItemColorGreen.Click += new System.EventHandler(this.menuItemColorGreen_Click);
			// 
			// menuItemColorBlue
			// 
			this.menuItemColorBlue.Index = 3;
			this.menuItemColorBlue.Text = "Blue";
			this.menuItemColorBlue.Click += new System.EventHandler(this.menuItemColorBlue_Click);
			// 
			// menuItemSize
			// 
			this.menuItemSize.Index = 3;
			this.menuItemSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemSizeSmall,
																						 this.menuItemSizeMedium,
																						 this.menuItemSizeLarge});
			this.menuItemSize.Text = "Size";
			// 
			// menuItemSizeSmall
			// 
			this.menuItemSizeSmall.Index = 0;
			this.menuItemSizeSmall.Text = "Small";
			this.menuItemSizeSmall.Click += new System.EventHandler(this.menuItemSizeSmall_Click);
			// 
			// menuItemSizeMedium
			// 
			this.menuItemSizeMedium.Index = 1;
			this.menuItemSizeMedium.Text = "Medium";
			this.menuItemSizeMedium.Click += new System.EventHandler(this.menuItemSizeMedium_Click);
			// 
			// menuItemSizeLarge
			// 
			this.menuItemSizeLarge.Index = 2;
			this.menuItemSizeLarge.Text = "Large";
			this.menuItemSizeLarge.Click += new System.EventHandler(this.menuItemSizeLarge_Click);
			// 
			// menuItemBrush
			// 
			this.menuItemBrush.Index = 4;
			this.menuItemBrush.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemBrushThin,
																						  this.menuItemBrushMedium,
																						  this.menuItemBrushThick});
			this.menuItemBrush.Text = "Brush";
			// 
			// menuItemBrushThin
			// 
			this.menuItemBrushThin.Index = 0;
			this.menuItemBrushThin.Text = "Thin";
			this.menuItemBrushThin.Click += new System.EventHandler(this.menuItemBrushThin_Click);
			// 
			// menuItemBrushMedium
			// 
			this.menuItemBrushMedium.Index = 1;
			this.menuItemBrushMedium.Text = "Medium";
			this.menuItemBrushMedium.Click += new System.EventHandler(this.menuItemBrushMedium_Click);
			// 
			// menuItemBrushThick
			// 
			this.menuItemBrushThick.Index = 2;
			this.menuItemBrushThick.Text = "Thick";
			this.menuItemBrushThick.Click += new System.EventHandler(this.menuItemBrushThick_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 5;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemHelpAbout});
			this.menuItemHelp.Text = "Help";
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Index = 0;
			this.menuItemHelpAbout.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuItemHelpAbout.Text = "&About";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 226);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Draw";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);

		}

		///////////////////////////////////
		// The main entry point for the application.
		///////////////////////////////////
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		///////////////////////////////////
		// Form1_Load
		///////////////////////////////////
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Hashtable enumeration order need not follow registration order, so the menu may list
			// Circle before Square.
			foreach(string key in typeFactory.Keys())
			{
				// Each entry's Text is the factory key itself, and shape_Click reads it back as
				// the current shape name.
				this.menuItemShape.MenuItems.Add(key, new System.EventHandler(this.shape_Click));
			}
		}

		///////////////////////////////////////////////////////////
		// menuItemExit_Click
		///////////////////////////////////////////////////////////
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		///////////////////////////////////////////////////////////
		// menuItemColor_Click
		///////////////////////////////////////////////////////////
		private void menuItemColorBlack_Click(object sender, System.EventArgs e)
		{
			this.color = Color.Black;
		}
		private void menuItemColorRed_Click(object sender, System.EventArgs e)
		{
			this.color = Color.Red;
		}
		private void menuItemColorGreen_Click(object sender, System.EventArgs e)
		{
			this.color = Color.Green;
		}
		private void menuItemColorBlue_Click(object sender, System.EventArgs e)
		{
			this.color = Color.Blue;
		}
		
		///////////////////////////////////////////////////////////
		// menuItemSize_Click
		///////////////////////////////////////////////////////////
		private void menuItemSizeSmall_Click(object sender, System.EventArgs e)
		{
			this.size = SIZE_SMALL;
		}
		private void menuItemSizeMedium_Click(object sender, System.EventArgs e)
		{
			this.size = SIZE_MEDIUM;
		}
		private void menuItemSizeLarge_Click(object sender, System.EventArgs e)
		{
			this.size = SIZE_LARGE;
		}
		
		///////////////////////////////////////////////////////////
		// menuItemBrush_Click
		///////////////////////////////////////////////////////////
		private void menuItemBrushThin_Click(object sender, System.EventArgs e)
		{
			this.brushWidth = BRUSH_WIDTH_THIN;
		}
		private void menuItemBrushMedium_Click(object sender, System.EventArgs e)
		{
			this.brushWidth = BRUSH_WIDTH_MEDIUM;
		}
		private void menuItemBrushThick_Click(object sender, System.EventArgs e)
		{
			this.brushWidth = BRUSH_WIDTH_THICK;
		}

		///////////////////////////////////////////////////////////
		// menuItemClear_click
		///////////////////////////////////////////////////////////
		private void menuItemClear_Click(object sender, System.EventArgs e)
		{
			this.drawHistory.Clear();
			// Invalidate triggers OnPaint with an empty history, and the repaint erases the shapes
			// from the window.
			this.Invalidate();
		}

		///////////////////////////////////////////////////////////
		// menuItemAbout_Click
		///////////////////////////////////////////////////////////
		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("A Twisted Object Oriented Program by Jordan Doe.", "About Draw");
		}

		//////////////////////////////////////////
		// shape_Click
		//
		// This method is called when the user selects a shape from the menu
		//////////////////////////////////////////
		private void shape_Click(object sender, System.EventArgs e)
		{
			// find out which shape the user selected	
			this.currentShape = ((MenuItem)sender).Text;
		}
    
		///////////////////////////////////////
		// mouse_up
		//
		// This mthod is called when a mouse up event occurs on the form. It is
		// responsible for creating a new instance of the appropriate shape type
		///////////////////////////////////////
		private void Form1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// try to get a graphics object from this control
			Graphics g = Graphics.FromHwnd(this.Handle);
      
			// validate mouse coordinates before drawing
			if ( e.X < 0 || e.Y < 0 )
			{
				// The warning is drawn directly and is not stored, so the next repaint removes it.
				Font font = new Font("Arial",10);
				SolidBrush brush = new SolidBrush(Color.Red);
				g.DrawString("Invalid Mouse Coordinates.", font,
						brush, 10, 10, StringFormat.GenericDefault);
				font.Dispose();
				brush.Dispose();
				g.Dispose();
				return;
			}

			// Get an instance of the appropriate shape from the factory
			IDrawableShape shape = typeFactory.GetInstance(currentShape);

			// configure shape object with mouse coordinates, size, color
			shape.Position = new Point(e.X, e.Y);
			// The current settings are copied into a fresh instance, so later menu changes do not
			// alter shapes already in the history.
			shape.Size = this.size;
			shape.Color = this.color;
			shape.BrushWidth = this.brushWidth;

			// Plot the shape
			shape.DrawYourself(g);
				
			// add shape to graphics history ArrayList
			this.drawHistory.Add(shape);
			// A Graphics obtained from FromHwnd belongs to this method, which is why the
			// early-return path also disposes it.
			g.Dispose();
		}
	}

	// Square (draw a square)
	class Square : AbstractDrawableShape
	{
		// DrawYourself
		public override void DrawYourself(Graphics g)
		{
			Pen pen = new Pen(this.Color, this.BrushWidth);
			// Position is the top-left corner, and Size is both the width and the height. With
			// Size 20 at (100,50), the square spans x 100–120 and y 50–70.
			g.DrawRectangle(pen, Position.X, Position.Y, this.Size, this.Size);
			pen.Dispose();
		}
	}


	// Circle (draw a circle)
	class Circle : AbstractDrawableShape
	{
		// DrawYourself
		public override void DrawYourself(Graphics g)
		{
			Pen pen = new Pen(this.Color, this.BrushWidth);
			// The circle is inscribed in the same box as a square, so the click point is the
			// top-left of its bounding box, not its centre.
			g.DrawEllipse(pen, Position.X, Position.Y, this.Size, this.Size);
			pen.Dispose();
		}
	}


	class TypeBasedDrawableFactory
	{
		/// <summary>
		/// Maps a simple type name to its Type object.
		/// </summary>
		private Hashtable hash = new Hashtable();
		public bool Add(Type t)
		{
			// Returns false for a null type, a name already present or a type that does not
			// implement IDrawableShape. Two types that share a Name in different namespaces
			// collide, and the second one is rejected.
			if (t != null && !(hash.Contains(t.Name)))
			{
				if( typeof(IDrawableShape).IsAssignableFrom(t) )
				{
					hash.Add(t.Name, t);
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}
		public int Count()
		{
			return hash.Count;
		}
		public ICollection Keys()
		{
			return hash.Keys;
		}
		public IDrawableShape GetInstance(string key)
		{
			// A null or unregistered key yields null instead of an exception.
			if(key != null && hash.Contains(key))
			{
				Type type = (Type) hash[key];

				// Each call creates a new object. Activator needs a public parameterless
				// constructor, which Square and Circle have implicitly.
				return (IDrawableShape) Activator.CreateInstance(type);
				
			}
			else
				return null;
		}
		public bool Contains(string key)
		{
			// The null check avoids the ArgumentNullException that Hashtable.Contains throws for a
			// null key.
			if(key != null)
				return hash.Contains(key);
			else
				return false;
		}
	}
}
