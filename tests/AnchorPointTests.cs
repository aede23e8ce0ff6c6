/*
 * Checks AnchorPoint's handle geometry for a square 8 pixels wide: how the centre is found and
 * moved, the clamping at zero, and moving the right and bottom edges.
 */
using System;
using System.Drawing;
using Xunit;

namespace Flowchart.Tests
{
    public class AnchorPointTests
    {
        [Fact]
        public void CenterIsFourPixelsInAndMovesTheHandle()
        {
            AnchorPoint anchor = new AnchorPoint(Guid.NewGuid(), new Rectangle(10, 20, 8, 8));
            // The centre is 4 pixels in: (10+4, 20+4) = (14, 24).
            Assert.Equal(new Point(14, 24), anchor.Center);

            anchor.Center = new Point(50, 60);
            // Moving the centre to (50, 60) puts the top left at (46, 56) and keeps the size.
            Assert.Equal(new Rectangle(46, 56, 8, 8), anchor.ClientRectangle);
        }

        [Fact]
        public void LeftAndTopClampAtZero()
        {
            AnchorPoint anchor = new AnchorPoint();
            anchor.Left = -5;
            anchor.Top = -3;
            // -5 and -3 are both clamped to 0.
            Assert.Equal(Point.Empty, anchor.Location);
        }

        [Fact]
        public void RightAndBottomMoveWithoutResizing()
        {
            AnchorPoint anchor = new AnchorPoint(Guid.NewGuid(), new Rectangle(0, 0, 8, 8));
            anchor.Right = 30;
            anchor.Bottom = 40;
            // Right 30 minus width 8 gives left 22, and bottom 40 minus height 8 gives top 32.
            Assert.Equal(new Rectangle(22, 32, 8, 8), anchor.ClientRectangle);
        }
    }
}
