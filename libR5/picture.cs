using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    /// <summary>
    /// Drawing helpers.
    /// </summary>
    public static class picture
    {
        // Widest text cursor, in pixels; longer texts are cut.
        private const int maximumCursorWidth = 256;

        /// <summary>
        /// A mouse cursor showing the text in a framed box, hot spot at its top left corner.
        /// </summary>
        public static Cursor CreateTextCursor(string text, Font font, Color fore, Color back)
        {
            using (Bitmap bmp = TextBitmap(text, font, fore, back))
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    return ColourCursor(bmp);
                // Mono's X11 cursors have two colours (black and white) and are made from a .cur
                // stream; an icon handle from GetHicon is no cursor there.
                using (MemoryStream ms = new MemoryStream(MonochromeCur(bmp, fore, back)))
                    return new Cursor(ms);
            }
        }

        /// <summary>A text cursor in the colours of the tool tip.</summary>
        public static Cursor CreateTextCursor(string text, Font font, ToolTip tip)
        {
            return CreateTextCursor(text, font, tip.ForeColor, tip.BackColor);
        }

        /// <summary>
        /// Paints a tablet page button: on the back colour of the button's parent, a bar of the
        /// page's button colour, k1 of the button's width and k2 of its height, centred. A used
        /// page gets a filled bar, an unused one only its dashed outline; the selected page is
        /// framed.
        /// </summary>
        public static void PaintTabletButtonSymbol(Button b, PaintEventArgs e, USBpage page, bool selected, decimal k1, decimal k2)
        {
            Graphics g = e.Graphics;
            g.Clear(b.Parent != null ? b.Parent.BackColor : b.BackColor);
            int w = (int)(b.Width * k1);
            int h = (int)(b.Height * k2);
            Rectangle bar = new Rectangle((b.Width - w) / 2, (b.Height - h) / 2, w, h);
            Color color = Color.FromArgb(page.buttonColor);
            if (page.used)
            {
                using (Brush brush = new SolidBrush(color)) g.FillRectangle(brush, bar);
                g.DrawRectangle(Pens.Black, bar);
            }
            else
            {
                using (Pen pen = new Pen(color) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }) g.DrawRectangle(pen, bar);
            }
            if (selected)
            {
                using (Pen frame = new Pen(Color.White, 2)) g.DrawRectangle(frame, 1, 1, b.Width - 2, b.Height - 2);
            }
        }

        // The text box, its width a multiple of 32 (the .cur masks need whole 32-bit rows).
        private static Bitmap TextBitmap(string text, Font font, Color fore, Color back)
        {
            Size size = TextRenderer.MeasureText(text, font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
            int width = Math.Min(maximumCursorWidth, (size.Width + 8 + 31) / 32 * 32);
            int height = size.Height + 4;
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            int boxWidth = Math.Min(width, size.Width + 8);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush backBrush = new SolidBrush(back))
            using (Brush foreBrush = new SolidBrush(fore))
            using (Pen frame = new Pen(fore))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                g.Clear(Color.Transparent);
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                g.FillRectangle(backBrush, 0, 0, boxWidth, height);
                g.DrawRectangle(frame, 0, 0, boxWidth - 1, height - 1);
                format.Trimming = StringTrimming.Character;
                g.DrawString(text, font, foreBrush, new RectangleF(4, 2, boxWidth - 6, height - 3), format);
            }
            return bmp;
        }

        // A one-bit .cur file of the bitmap: transparent pixels are masked out, pixels nearer to the
        // back colour become white and the others (text and frame) black.
        private static byte[] MonochromeCur(Bitmap bmp, Color fore, Color back)
        {
            int w = bmp.Width, h = bmp.Height;
            int stride = w / 8;
            byte[] xor = new byte[stride * h];
            byte[] and = new byte[stride * h];
            for (int y = 0; y < h; y++)
            {
                // Rows are stored bottom up.
                int row = (h - 1 - y) * stride;
                for (int x = 0; x < w; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    byte bit = (byte)(0x80 >> (x % 8));
                    if (c.A < 128) and[row + x / 8] |= bit;
                    else if (Distance(c, back) < Distance(c, fore)) xor[row + x / 8] |= bit;
                }
            }
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter wr = new BinaryWriter(ms))
            {
                int imageBytes = 40 + 8 + xor.Length + and.Length;
                // Header: reserved, type 2 (cursor), one image.
                wr.Write((ushort)0);
                wr.Write((ushort)2);
                wr.Write((ushort)1);
                // Directory entry: size (0 = 256), colours, reserved, hot spot, bytes, offset.
                wr.Write((byte)(w >= 256 ? 0 : w));
                wr.Write((byte)(h >= 256 ? 0 : h));
                wr.Write((byte)2);
                wr.Write((byte)0);
                wr.Write((ushort)0);
                wr.Write((ushort)0);
                wr.Write(imageBytes);
                wr.Write(6 + 16);
                // BITMAPINFOHEADER; the height counts the image and its mask.
                wr.Write(40);
                wr.Write(w);
                wr.Write(h * 2);
                wr.Write((ushort)1);
                wr.Write((ushort)1);
                wr.Write(0);
                wr.Write(xor.Length + and.Length);
                wr.Write(0);
                wr.Write(0);
                wr.Write(2);
                wr.Write(0);
                // Palette: black, white.
                wr.Write(0x00000000);
                wr.Write(0x00FFFFFF);
                wr.Write(xor);
                wr.Write(and);
                wr.Flush();
                return ms.ToArray();
            }
        }

        private static int Distance(Color a, Color b)
        {
            return Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ICONINFO
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        [DllImport("user32.dll")]
        private static extern bool GetIconInfo(IntPtr hIcon, out ICONINFO info);

        [DllImport("user32.dll")]
        private static extern IntPtr CreateIconIndirect(ref ICONINFO info);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        // Windows: a full-colour cursor from the bitmap, hot spot at the top left.
        private static Cursor ColourCursor(Bitmap bmp)
        {
            IntPtr icon = bmp.GetHicon();
            ICONINFO info;
            GetIconInfo(icon, out info);
            info.fIcon = false;
            info.xHotspot = 0;
            info.yHotspot = 0;
            IntPtr handle = CreateIconIndirect(ref info);
            DeleteObject(info.hbmMask);
            DeleteObject(info.hbmColor);
            DestroyIcon(icon);
            return new Cursor(handle);
        }
    }
}
