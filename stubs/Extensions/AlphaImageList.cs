// Stand-in for the maker's Extensions library: only the members that Flowchart calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Extensions
{
    public enum IconSize
    {
        Small,
        Large
    }

    /// <summary>
    /// Adds one 32-bit image, alpha kept, to an ImageList per call
    /// </summary>
    public static class AlphaImageList
    {
        /// <summary>
        /// Adds the icon at the list's ImageSize
        /// </summary>
        public static void AddFromImage(Icon icon, ImageList imageList)
        {
            using (Icon sized = new Icon(icon, imageList.ImageSize))
            {
                Add(sized.ToBitmap(), imageList.ImageSize, imageList);
            }
        }

        /// <summary>
        /// Adds the .ico or .png file at 16x16 (Small) or 32x32 (Large). Every caller passes false
        /// for the three flags, which have no meaning here.
        /// </summary>
        public static void AddIconOfFile(String file, IconSize size, bool flag1, bool flag2, bool flag3, ImageList imageList)
        {
            Size pixels = size == IconSize.Small ? new Size(16, 16) : new Size(32, 32);

            if (String.Equals(Path.GetExtension(file), ".ico", StringComparison.OrdinalIgnoreCase))
            {
                using (Icon icon = new Icon(file, pixels))
                {
                    Add(icon.ToBitmap(), pixels, imageList);
                }
            }
            else
            {
                Add(Image.FromFile(file), pixels, imageList);
            }
        }

        private static void Add(Image image, Size size, ImageList imageList)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.DrawImage(image, new Rectangle(Point.Empty, size));
            }
            image.Dispose();
            imageList.Images.Add(bitmap);
        }
    }
}
