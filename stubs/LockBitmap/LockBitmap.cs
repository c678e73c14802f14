// Stand-in for the LockBitmap library (not available here): pixel darkness of a sheet image read over System.Drawing.Bitmap. See README.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace McScanner
{
	/// <summary>
	/// An image loaded once into a darkness table: 0 is white, 255 is black (255 minus the
	/// luminance). Images with fewer than 256 colours are refused, as the callers' messages say.
	/// </summary>
	public class LockBitmap
	{
		private readonly byte[] dark;

		public LockBitmap(string path)
		{
			using (var file = File.OpenRead(path))
			using (var src = new Bitmap(file))
			{
				if (Image.GetPixelFormatSize(src.PixelFormat) < 8)
					throw new NotSupportedException("Image has fewer than 256 colours: " + path);
				Width = src.Width;
				Height = src.Height;
				HorizontalResolution = src.HorizontalResolution;
				VerticalResolution = src.VerticalResolution;
				using (var bmp = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
				{
					using (var g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.White);
						g.DrawImage(src, 0, 0, Width, Height);
					}
					var data = bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
					var px = new int[Width * Height];
					for (int y = 0; y < Height; y++)
						Marshal.Copy(data.Scan0 + y * data.Stride, px, y * Width, Width);
					bmp.UnlockBits(data);
					dark = new byte[px.Length];
					for (int i = 0; i < px.Length; i++)
					{
						int c = px[i];
						dark[i] = (byte)(255 - (((c >> 16) & 255) * 299 + ((c >> 8) & 255) * 587 + (c & 255) * 114) / 1000);
					}
				}
			}
		}

		public int Width { get; }
		public int Height { get; }
		public float HorizontalResolution { get; }
		public float VerticalResolution { get; }

		/// <summary>Darkness 0..255 of the pixel; outside the image it throws.</summary>
		public int DarknessAt(int x, int y)
		{
			if (x < 0 || y < 0 || x >= Width || y >= Height)
				throw new ArgumentOutOfRangeException(nameof(x), "Point outside the image");
			return dark[y * Width + x];
		}

		public int DarknessAt(double x, double y)
		{
			return DarknessAt((int)x, (int)y);
		}
	}
}
