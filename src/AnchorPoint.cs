/*
 * Holds a checked flag, a Guid and a rectangle, and exposes that rectangle's position through
 * properties that read it or move it without resizing. Left and Top clamp negatives to zero.
 * Center, Right and Bottom use fixed offsets of 4 and 8, and size can be set only through the
 * rectangle constructor.
 */
using System;
using System.Drawing;

namespace Flowchart
{
	public class AnchorPoint
	{
		private bool _checked;
		private Guid guid;
		private Rectangle clientRectangle;

		public bool Checked
		{
			get
			{
				return this._checked;
			}
			set
			{
				this._checked = value;
			}
		}

		public Guid Guid
		{
			get
			{
				return this.guid;
			}
			set
			{
				this.guid = value;
			}
		}

		public Rectangle ClientRectangle
		{
			get
			{
				return this.clientRectangle;
			}
			set
			{
				this.clientRectangle = value;
			}
		}

		public Point Center 
		{
			get
			{
				// Top-left plus 4 on each axis: a rectangle at (10,20) gives (14,24), whatever its
				// Width and Height.
				return new Point(clientRectangle.Left + 4, clientRectangle.Y + 4);
			}
			set
			{
				clientRectangle.X = value.X - 4;
				clientRectangle.Y = value.Y - 4;
			}
		}

		public Point Location
		{
			get
			{
				return new Point(clientRectangle.Left, clientRectangle.Top);
			}
		}

		public int Left
		{
			get
			{
				return this.clientRectangle.X;
			}
			set
			{
				if (value < 0)
				{
					value = 0;
				}
				this.clientRectangle.X = value;
			}
		}

		public int Top
		{
			get
			{
				return this.clientRectangle.Y;
			}
			set
			{
				if (value < 0)
				{
					value = 0;
				}
				this.clientRectangle.Y = value;
			}
		}

		public int Right
		{
			get
			{
				return this.clientRectangle.Right;
			}
			set
			{
				// Places the left edge 8 before the value; the getter returns the true right edge,
				// so the two agree only when Width is 8.
				this.clientRectangle.X = value - 8;
			}
		}

		public int Bottom
		{
			get
			{
				return this.clientRectangle.Bottom;
			}
			set
			{
				this.clientRectangle.Y = value - 8;
			}
		}

		public int Width
		{
			get
			{
				return this.clientRectangle.Width;
			}
		}

		public int Height
		{
			get
			{
				return this.clientRectangle.Height;
			}
		}

		public AnchorPoint()
		{

		}
		public AnchorPoint(Guid guid)
		{
			this.guid = guid;
		}
		public AnchorPoint(Guid guid, Rectangle rect)
		{
			this.guid = guid;
			this.clientRectangle = rect;
		}
	}
}
