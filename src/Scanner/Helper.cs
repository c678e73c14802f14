/*
 * Measures ink darkness in regions of a scanned page bitmap and locates square corner marks on it.
 * The grid CountDark splits a field into cells and measures them in parallel through the
 * single-cell CountDark, which can rotate its sample points. It can then rescale the results
 * against a reference darkness taken from the field's layout. IdentifyMark picks one of four
 * corner searches, each scanning inward from a corner in diagonal bands and confirming candidates
 * with CountMark. DrawMark paints a found mark onto a bitmap, and the smaller helpers build padded
 * lists, shift fields and test ellipse membership.
 */
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools.GraphicTools;
using McScanner;
using PmtSoft.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;

namespace SelvaRa.Scanner
{
	public class Helper
	{
		public Helper() 
		{
		}

		/// <summary>
		/// Returns an ArrayList whose Count equals capacity, filled with nulls, so callers can
		/// assign by index at once; zero or a negative capacity gives an empty list.
		/// </summary>
		public static ArrayList New(int capacity) 
		{
			var ret = new ArrayList();
			for (var i = 0; i < capacity; i++) 
			{
				ret.Add(null);
			}
			return ret;
		}

		/// <summary>
		/// Works on a clone, converting the point offsets to the internal unit and truncating to
		/// int; subtracting them means positive dx and dy move the clone left and up.
		/// </summary>
		public static McField ShiffField(McField f, int dx, int dy) 
		{
			McField _f = (McField)f.Clone();
			var temp = Unit.Convert(dx, Unit.Point, Unit.InternalUnit);
			var x = (int)temp;
			temp = Unit.Convert(dy, Unit.Point, Unit.InternalUnit);
			var y = (int)temp;
			_f.Location -= (Vector)new Point(x, y);
			return _f;
		}

		public static float CountDark(LockBitmap b, RectangleF cell, int nLine, float rotate, Point anchor)
		{
			const int indent = 2;

			// Shrinks the cell by PubVars.Mpt percent on every side, e.g. width 20 with Mpt 10
			// gives a margin of 2 and a width of 16.
			var perCent = cell.Width * (PubVars.Mpt) / 100;
			var perCentHeight = cell.Height * (PubVars.Mpt) / 100;
			cell.Location = new PointF(cell.Left + perCent, cell.Top + perCentHeight);
			cell.Width = cell.Width - (perCent * 2);
			cell.Height = cell.Height - (perCentHeight * 2);
			
			// With nLine 0, samples are taken every 2 units; otherwise each axis is cut into about
			// nLine steps, falling back to step 1 when that side is no longer than nLine.
			float stepX = indent;
			float stepY = indent;
			if (nLine != 0)
			{
				stepX = cell.Width > nLine ? cell.Width / nLine : 1;
				stepY = cell.Height > nLine ? cell.Height / nLine : 1;
			}

			float ret = 0;
			float cnt = 0;

			for (var posX = cell.Left; posX < cell.Left + cell.Width; posX += stepX)
			{
				// If a pixel read throws, cnt keeps the last value read in this column, or 0 at
				// its start, and that value is added again.
				cnt = 0;
				for (var posY = cell.Top; posY < cell.Top + cell.Height; posY += stepY)
				{
					var p = new PointF(posX, posY);
					// An angle of 0 skips the matrix work; otherwise each sample point is rotated
					// about anchor before the pixel is read.
					if (rotate != 0)
					{
						p = RotatePoint(p, rotate, anchor);
					}

					try
					{
						cnt = b.DarknessAt(Math.Round(p.X), Math.Round(p.Y));
					}
					catch
					{
					}
					ret += cnt;
				}
			}
			
			// This is a sum over samples, not an average, so it grows with cell size and sample
			// count.
			return ret;
		}

		public static float CountDarkRound(LockBitmap b, RectangleF cell)
		{
			var perCent = cell.Width * (PubVars.Mpt) / 100;
			var perCentHeight = cell.Height * (PubVars.Mpt) / 100;
			cell.Location = new PointF(cell.Left + perCent, cell.Top + perCentHeight);
			cell.Width = cell.Width - (perCent * 2);
			cell.Height = cell.Height - (perCentHeight * 2);

			// Radius is half the smaller side, trimmed when above 20, e.g. 60 becomes 60 - (2 + 2)
			// = 56.
			var radius = (int)Math.Min(Math.Floor(cell.Width / 2), Math.Floor(cell.Height / 2)); 

			if(radius > 20)
			{
				radius = radius - (radius / 30 + 2);
			}

			var center = new PointF((float)(int)Math.Ceiling(cell.Left + (cell.Width / 2)), (float)(int)Math.Ceiling(cell.Top + (cell.Height / 2)));

			Func<int, int, float> dark = (x, y) =>
			{
				var d = Math.Sqrt(Math.Pow(x - center.X, 2) + Math.Pow(y - center.Y, 2));
				// A pixel counts when the ceiling of its distance from the centre is no more than
				// radius; the rest of the bounding square adds 0.
				if(radius >= Math.Ceiling(d))
				{					
					return b.DarknessAt(x, y);
				} else
				{
					return 0;
				}
			};

			// Walks the square of side 2 * radius + 1 around the centre; pixel reads here are not
			// wrapped in try, so an out-of-range read throws to the caller.
			return Enumerable.Range((int)center.X - radius, radius * 2 + 1).SelectMany(x => Enumerable.Range((int)center.Y - radius, radius * 2 + 1), (x, y) => dark(x, y)).Sum(x => x);
		}

		static PointF RotatePoint(PointF point, float angle, Point center) 
		{
			// RotateAt takes degrees; the matrix is disposed once the single point is transformed.
			using (var matrix = new Matrix())
			{
				matrix.RotateAt(angle, center);
				var tPoints = new PointF[] { point };
				matrix.TransformPoints(tPoints);
				return tPoints[0];
			}
		}

		public static float[][] CountDark(LockBitmap b, McField f, float stdDark)
		{
			var gSize = f.GridSize;
			var cSize = f.CellSize;

			// Result has gSize.X rows of gSize.Y values; row i maps to the Y axis through cSize.X
			// and column j to the X axis through cSize.Y.
			var ret = Enumerable.Range(0, gSize.X).Select(x => new float[gSize.Y]).ToArray();

			const int indent = 2;

			var tasks = new List<Task>();


			// One task per cell, each writing only its own element of ret.
			Enumerable.Range(0, gSize.X).SelectMany(i => Enumerable.Range(0, gSize.Y), (i, j) => new { i = i, j = j }).ToList().ForEach(it =>
			{
				tasks.Add(Task.Run(() =>
				{					
					// The cell is inset by indent on each side, e.g. cSize (30, 40) gives a
					// rectangle 36 wide and 26 high.
					var cell = new RectangleF(f.Left + it.j * cSize.Y + indent, f.Top + it.i * cSize.X + indent, cSize.Y - 2 * indent, cSize.X - 2 * indent);
					try
					{
						ret[it.i][it.j] = CountDark(b, cell, 0, f.RotAngle, f.Anchor);
						// Sums are floored at 10; if the call throws, the element stays 0.
						ret[it.i][it.j] = Math.Max(10, ret[it.i][it.j]);
					}
					catch
					{
					}
				}));
			});

			// All cells must be finished before the reference darkness below reads them.
			Task.WaitAll(tasks.ToArray());

			// A positive stdDark only switches rescaling on; its value is replaced by one computed
			// from the grid.
			if (stdDark > 0)
			{
				stdDark = 0;
				if (f.FieldType == FieldNames.TraloiSo)
				{
					// For TraloiSo fields the reference is the mean over all cells after the first
					// two rows.
					stdDark = ret.Skip(2).Select(r => r.Sum()).Sum() / (gSize.X - 2) / gSize.Y;
				}
				else if (f.Direction == FieldDirection.Doc)
				{
					// For Doc fields the reference is the mean of each row's minimum.
					stdDark = (ret.Select(r => r.Min()).Sum() / ret.Length);
				}
				else
				{
					// Otherwise it is the mean of each column's minimum, with 10000 as the
					// starting value.
					for (var j = 0; j < gSize.Y; j ++)
					{
						float dark = 10000;
						for (var i = 0; i < gSize.X; i ++)
						{
							dark = Math.Min(dark, ret[i][j]);
						}
						stdDark += dark;								 
					}
					stdDark /= gSize.Y;
				}

				for (var i = 0; i < gSize.X; i ++)
				{
					for (var j = 0; j < gSize.Y; j ++)
					{
						// Each value becomes its excess over Npt percent of the reference, e.g.
						// reference 200 and Npt 50 give base 100, so 250 becomes 1.5 and 100
						// becomes 0.
						ret[i][j] = (ret[i][j] - PubVars.Npt * stdDark / 100) / (PubVars.Npt * stdDark / 100);
					}
				}				
			}

			return ret;
		}

		/// <summary>
		/// Counts pixels in rec whose darkness reaches PubVars.DarkLevel; reads that throw are
		/// skipped.
		/// </summary>
		private static int CountMark(LockBitmap b, Rectangle rec)
		{
			int ret = 0;

			for (int i = 0; i < rec.Width; i ++)
			{
				for (int j = 0; j < rec.Height; j ++)
				{
					try
					{
						if (b.DarknessAt(i + rec.Left, j + rec.Top) >= PubVars.DarkLevel)
						{
							ret ++;
						}
					}
					catch
					{
					}
				}
			}
			return ret;
		}

		static Point IdentifyMark1(LockBitmap b, float ratio, int step, Point start)
		{
			Point ret = Point.Empty;

			// Top-left search; by default it starts at startIndent from both edges and covers
			// MarkArea - startIndent.
			int xStart = PubVars.startIndent;
			int yStart = PubVars.startIndent;
			int rng = PubVars.MarkArea - PubVars.startIndent;

			// With a known start, the window opens MaxDif before it, clamped to startIndent, and
			// spans 3 * MaxDif.
			if (!start.Equals(Point.Empty))
			{
				xStart = start.X - PubVars.MaxDif > PubVars.startIndent ? start.X - PubVars.MaxDif : PubVars.startIndent;
				yStart = start.Y - PubVars.MaxDif > PubVars.startIndent ? start.Y - PubVars.MaxDif : PubVars.startIndent;
				rng = PubVars.MaxDif * 3;
			}

			// j picks a band and i runs along it; both (j, i) and (i, j) are tried, so the band
			// covers an L shape around the corner.
			for (int j = 0; j <= rng; j += step)
			{
				for (int i = 0; i <= j; i += step)
				{
					// A point is tested only while nothing is found or when its x + y is smaller
					// than the current hit's; a later passing point replaces the earlier one.
					if (ret.Equals(Point.Empty) || (i + j + xStart + yStart) < (ret.X + ret.Y))
					{
						try
						{
							// A hit needs a dark pixel there and more than ratio of the MarkSize
							// square dark, e.g. MarkSize 10 and ratio 0.8 need over 80 pixels;
							// here the square extends right and down.
							if (b.DarknessAt(j + xStart, i + yStart) >= PubVars.DarkLevel && CountMark(b, new Rectangle(j + xStart, i + yStart, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(j + xStart, i + yStart);
							}

							// i != j stops the diagonal point from being tested twice.
							if ((i != j) && b.DarknessAt(i + xStart, j + yStart) >= PubVars.DarkLevel && CountMark(b, new Rectangle(i + xStart, j + yStart, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(i + xStart, j + yStart);
							}
						}
						catch
						{
						}
					}
				}
			}

			return ret;
		}

		static Point IdentifyMark2(LockBitmap b, float ratio, int step, Point start)
		{
			Point ret = Point.Empty;

			// Top-right search: x counts left from the right edge, the check square lies left of
			// the point, and a smaller y - x wins.
			int xStart = b.Width - PubVars.startIndent;
			int yStart = PubVars.startIndent;
			int rng = PubVars.MarkArea - PubVars.startIndent;

			if (!start.Equals(Point.Empty))
			{
				xStart = start.X + PubVars.MaxDif < b.Width - PubVars.startIndent ? start.X + PubVars.MaxDif : b.Width - PubVars.startIndent;
				yStart = start.Y - PubVars.MaxDif > PubVars.startIndent ? start.Y - PubVars.MaxDif : PubVars.startIndent;
				rng = PubVars.MaxDif * 3;
			}

			for (int j = 0; j <= rng; j += step)
			{
				for (int i = 0; i <= j; i += step)
				{
					if (ret.Equals(Point.Empty) || (i + yStart - xStart + j) < (ret.Y - ret.X))
					{
						try
						{
							if (b.DarknessAt(xStart - j, i + yStart) >= PubVars.DarkLevel && CountMark(b, new Rectangle(xStart - j - PubVars.MarkSize, i + yStart, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(xStart - j, i + yStart);
							}

							if ((i != j) && b.DarknessAt(xStart - i, j + yStart) >= PubVars.DarkLevel && CountMark(b, new Rectangle(xStart - i - PubVars.MarkSize, j + yStart, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(xStart - i, j + yStart);
							}
						}
						catch
						{
						}
					}
				}
			}

			return ret;
		}

		static Point IdentifyMark3(LockBitmap b, float ratio, int step, Point start)
		{
			Point ret = Point.Empty;

			// Bottom-left search: y counts up from the bottom edge, the check square lies above
			// the point, and a smaller x - y wins.
			int xStart = PubVars.startIndent;
			int yStart = b.Height - PubVars.startIndent;
			int rng = PubVars.MarkArea - PubVars.startIndent;

			if (!start.Equals(Point.Empty))
			{
				xStart = start.X - PubVars.MaxDif > PubVars.startIndent ? start.X - PubVars.MaxDif : PubVars.startIndent;
				yStart = start.Y + PubVars.MaxDif < b.Height - PubVars.startIndent ? start.Y + PubVars.MaxDif : b.Height - PubVars.startIndent;
				rng = PubVars.MaxDif * 3;
			}

			for (int j = 0; j <= rng; j += step)
			{
				for (int i = 0; i <= j; i += step)
				{
					if (ret.Equals(Point.Empty) || (j + xStart - yStart + i) < (ret.X - ret.Y))
					{
						try
						{
							if (b.DarknessAt(j + xStart, yStart - i) >= PubVars.DarkLevel && CountMark(b, new Rectangle(j + xStart, yStart - i - PubVars.MarkSize, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(j + xStart, yStart - i);
							}

							if ((i != j) && b.DarknessAt(i + xStart, yStart - j) >= PubVars.DarkLevel && CountMark(b, new Rectangle(i + xStart, yStart - j - PubVars.MarkSize, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(i + xStart, yStart - j);
							}
						}
						catch
						{
						}
					}
				}
			}

			return ret;
		}

		static Point IdentifyMark4(LockBitmap b, float ratio, int step, Point start)
		{
			Point ret = Point.Empty;

			// Bottom-right search: both coordinates count inward, the check square lies left of
			// and above the point, and a larger x + y wins.
			int xStart = b.Width - PubVars.startIndent;
			int yStart = b.Height - PubVars.startIndent;
			int rng = PubVars.MarkArea - PubVars.startIndent;

			if (!start.Equals(Point.Empty))
			{
				xStart = start.X + PubVars.MaxDif < b.Width - PubVars.startIndent ? start.X + PubVars.MaxDif : b.Width - PubVars.startIndent;
				yStart = start.Y + PubVars.MaxDif < b.Height - PubVars.startIndent ? start.Y + PubVars.MaxDif : b.Height - PubVars.startIndent;
				rng = PubVars.MaxDif * 3;
			}

			for (int j = 0; j <= rng; j += step)
			{
				for (int i = 0; i <= j; i += step)
				{
					if (ret.Equals(Point.Empty) || (xStart + yStart - j - i) > (ret.X + ret.Y))
					{
						try
						{
							if (b.DarknessAt(xStart - j, yStart - i) >= PubVars.DarkLevel && CountMark(b, new Rectangle(xStart - j - PubVars.MarkSize, yStart - i - PubVars.MarkSize, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(xStart - j, yStart - i);
							}

							if ((i != j) && b.DarknessAt(xStart - i, yStart - j) >= PubVars.DarkLevel && CountMark(b, new Rectangle(xStart - i - PubVars.MarkSize, yStart - j - PubVars.MarkSize, PubVars.MarkSize, PubVars.MarkSize)) > ratio * PubVars.MarkSize * PubVars.MarkSize)
							{
								ret = new Point(xStart - i, yStart - j);
							}
						}
						catch
						{
						}
					}
				}
			}

			return ret;
		}

		public static Point IdentifyMark(LockBitmap b, int posType, Point start)
		{
			// If reading MarkPercent throws, its message is shown and 0.8 is kept.
			float ratio = 0.8f; // 80% so voi dien tich kich thuoc MarkSize x MarkSize

			try
			{
				ratio = Common.ReadFloatSetting("MarkPercent");
			}
			catch (Exception exc)
			{
				MsgBox.Show(exc.Message);
			}

			int step = 1;

			// posType 1 to 3 pick their searches; any other value runs the bottom-right one.
			// Point.Empty comes back when nothing passes.
			if (posType == 1) 
			{
				return IdentifyMark1(b, ratio, step, start);
			} 
			else if (posType == 2) 
			{
				return IdentifyMark2(b, ratio, step, start);
			} 
			else if (posType == 3) 
			{
				return IdentifyMark3(b, ratio, step, start);
			} 

			return IdentifyMark4(b, ratio, step, start);
		}

		public static Point IdentifyMark(LockBitmap b, int posType)
		{
			return IdentifyMark(b, posType, Point.Empty);
		}

		public static void DrawMark(ref Bitmap b, Point p, int Type, Color color)
		{
			// Point.Empty marks "not found", so nothing is drawn.
			if (p.Equals(Point.Empty)) 
			{
				return;
			}
			
			int xStart = p.X;
			int yStart = p.Y;
			int xEnd = p.X + PubVars.MarkSize;
			int yEnd = p.Y + PubVars.MarkSize;
			// The square extends right and down by default; Type 1 moves it left of p, Type 2
			// above p. Bounds are inclusive, so each side is MarkSize + 1 pixels.
			if (Type == 1)
			{
				xStart = p.X - PubVars.MarkSize;
				xEnd = p.X;
			} 
			else if (Type == 2)
			{
				yStart = p.Y - PubVars.MarkSize;
				yEnd = p.Y;
			}
			for (int i = xStart; i <= xEnd; i ++)
			{
				for (int j = yStart; j <= yEnd; j ++)
				{
					try
					{
						// Pixels outside the bitmap are skipped.
						b.SetPixel(i, j, color);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>  
		/// Test whether a point lies within an elliptical shape  
		/// </summary>  
		/// <param name="point">The point to test</param>  
		/// <param name="ellipseBounds">The ellipse bounds</param>  
		/// <returns>True if the point lies within the ellipse, False     
		/// otherwise.</returns>  
		public static bool IsPointInEllipse(PointF point, RectangleF ellipseBounds)
		{
			var xRadius = (float)ellipseBounds.Width / 2;
			var yRadius = (float)ellipseBounds.Height / 2;

			Single center_x = ellipseBounds.Left + xRadius;
			Single center_y = ellipseBounds.Top + yRadius;

			var normalized = new PointF(point.X - center_x, point.Y - center_y);

			// Inside means the normalized ellipse equation is at most 1, so boundary points count,
			// e.g. bounds (0, 0, 10, 4) put (10, 2) exactly at 1 and inside.
			return (normalized.X * normalized.X) / (xRadius * xRadius) +
				   (normalized.Y * normalized.Y) / (yRadius * yRadius) <= 1.0;
		}
	}
}
