/*
 * Reads answer marks from a locked page bitmap and turns them into one answer string per field.
 * The constructor loads tuning settings and looks for a registration mark to get the page offset.
 * For full marks it also derives zoom and rotation. It then fills RelMatrix with per-cell darkness
 * values for every field. GetField hands out shifted copies of field definitions, and ScanResult
 * turns each field's matrix rows into 0/1 strings, maps them to characters and writes them into a
 * DataRow. A null bitmap makes the constructor return early, leaving Params and both matrices
 * unset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Scanner.Define;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Define.Objects;
using GraphicTools = SelvaRa.Scanner.Tools.GraphicTools;
using SelvaRa.Common;
using System.Linq;

namespace SelvaRa.Scanner
{
	public class PrepareExec
	{
		private McScanner.LockBitmap b;
		//Matrix
		public System.Collections.ArrayList RelMatrix;
		/// <summary>
		/// Filled only in debug mode, using a darkness threshold of 0 instead of the field's
		/// StdDark.
		/// </summary>
		public System.Collections.ArrayList ViewMatrix;
		public PageParams Params;
		/// <summary>
		/// Shared by all instances and loaded once from settings by the static constructor.
		/// </summary>
		private static float Constant ;
		private static int CellPosNumber;
		private static int RemoveCorner;
		/// <summary>
		/// A border cell counts as positive when its relative value is at or below -limited.
		/// </summary>
		private float limited = 0.2f;
		private float percentOfPos = 0.75f;
		/// <summary>
		/// 0 scales the correction linearly; any other value multiplies it by its own absolute
		/// value as well.
		/// </summary>
		private int diffpow = 1;
		public float RotF;
		public float ZoomX = 1;
		public float ZoomY = 1;
		/// <summary>
		/// Set to the found right mark in Full mode; otherwise stays Point.Empty.
		/// </summary>
		private Point Anchor = Point.Empty;
		/// <summary>
		/// Each setting is read in its own try block, so a failed read keeps only that default and
		/// does not block the others.
		/// </summary>
		static PrepareExec()
		{
			Constant = 1.0f;
			CellPosNumber = 0;
			RemoveCorner = 1;
			try
			{
				Constant = Common.ReadFloatSetting("Constant");
			}
			catch
			{
			}
			try
			{
				CellPosNumber = Common.ReadIntSetting("CellPosNumber");
			}
			catch
			{
			}
			try
			{
				RemoveCorner = Common.ReadIntSetting("RemoveCorner");
			}
			catch
			{
			}
		}
		/// <summary>
		/// When org is given, num is ignored and not range-checked. The definition is cloned so the
		/// stored template is not moved. It is shifted by the found mark minus the standard mark,
		/// converted from points to internal units; for example, found (105,48) against standard
		/// (100,50) moves it 5 points in X and -2 in Y.
		/// </summary>
		public McField GetField(int num, McField org = null)
		{
			if (org == null)
			{
				if (num >= Params.ListFields.Count || num < 0)
				{
					return null;
				}
			}
			McField f = (org??Params.ListFields[num]).Clone() as McField;
			f.Location = (GraphicTools.Vector)new PointF(f.Location.X + GraphicTools.Unit.Convert(ShiffMark.X - StdMark.X, GraphicTools.Unit.Point, GraphicTools.Unit.InternalUnit), f.Location.Y + GraphicTools.Unit.Convert(ShiffMark.Y - StdMark.Y, GraphicTools.Unit.Point, GraphicTools.Unit.InternalUnit));
			f.RotAngle = RotF;
			f.Anchor = Anchor;
			return f;
		}
		public PrepareExec(McScanner.LockBitmap b, PageParams pa)
		{
			if (b == null)
			{
				return;
			}
			// Unlike the static settings, these reads are not wrapped in try blocks.
			limited = Common.ReadFloatSetting("ValuePositive");
			percentOfPos = Common.ReadFloatSetting("PercentOfPositive");
			diffpow = Common.ReadIntSetting("DiffPower");
			this.b = b;
			RelMatrix = Helper.New(pa.ListFields.Count);
			ViewMatrix = Helper.New(pa.ListFields.Count);
			Params = pa;
			if (pa.MarkType != MarkType.None)
			{
				// Search order is the right mark (side 2) for Right type, then the left mark (1),
				// then the bottom mark (3) for Full type only.
				if (pa.MarkType == MarkType.Right)
				{
					ShiffMark = Helper.IdentifyMark(b, 2, pa.RightMark);
					StdMark = pa.RightMark;
				}
				if (ShiffMark.Equals(Point.Empty))
				{
					ShiffMark = Helper.IdentifyMark(b, 1, pa.LeftMark);
					StdMark = pa.LeftMark;
				}
				if (ShiffMark.Equals(Point.Empty) && pa.MarkType == MarkType.Full)
				{
					ShiffMark = Helper.IdentifyMark(b, 3, pa.BottMark);
					StdMark = pa.BottMark;
				}
				// With no mark found, the offset becomes zero and the error code records it.
				if (ShiffMark.Equals(Point.Empty))
				{
					PubVars.ErrCode = ErrorCode.MarkNotFound;
					ShiffMark = StdMark;
				}
				// Full mode needs both the right and bottom marks. If either is missing, or a mark
				// was already missed, the template marks are used instead, which gives zoom 1 and
				// angle 0.
				if (pa.MarkType == MarkType.Full)
				{
					Point Top = Helper.IdentifyMark(b, 2, pa.RightMark);
					Point Right = Helper.IdentifyMark(b, 3, pa.BottMark);
					if (Top.Equals(Point.Empty) || Right.Equals(Point.Empty) || PubVars.ErrCode == ErrorCode.MarkNotFound)
					{
						PubVars.ErrCode = ErrorCode.MarkNotFound;
						ShiffMark = pa.LeftMark;
						StdMark = pa.LeftMark;
						Top = pa.RightMark;
						Right = pa.BottMark;
					}
					// Ratio of the found mark spacing to the template spacing, rounded to 3
					// decimals; template 1000 apart against found 990 gives 0.99.
					ZoomX = (float)Math.Round((double)(((float)Top.X - (float)Right.X) / (pa.RightMark.X - pa.BottMark.X)), 3);
					ZoomY = (float)Math.Round((double)(((float)Right.Y - (float)Top.Y) / (pa.BottMark.Y - pa.RightMark.Y)), 3);
					RotF = (float)Math.Round(CalculateAngle(pa.RightMark, pa.BottMark, Top, Right), 2);
					Anchor = Top;
				}
			}
			//Relation Matrix
			CalculateMatrix();
		}
		/// <summary>
		/// Returns the unsigned angle in degrees, from 0 to 180, between vectors p1→p2 and p3→p4,
		/// using the dot product over the magnitudes. (0,0)→(10,0) against (0,0)→(10,10) gives
		/// acos(0.707) = 45. A NaN from a zero-length vector, or from a cosine just past 1, returns
		/// 0.
		/// </summary>
		public static double CalculateAngle(Point p1, Point p2, Point p3, Point p4)
		{
			double vector1X = p2.X - p1.X;
			double vector1Y = p2.Y - p1.Y;
			double vector2X = p4.X - p3.X;
			double vector2Y = p4.Y - p3.Y;
			double angle = (vector1X * vector2X + vector1Y * vector2Y) / (Math.Sqrt(vector1X * vector1X + vector1Y * vector1Y) * Math.Sqrt(vector2X * vector2X + vector2Y * vector2Y));
			double ang = Math.Acos(angle);
			if (ang.Equals(double.NaN))
			{
				return 0.0;
			}
			else
			{
				return ang * 180 / Math.PI;
			}
		}
		private int GetXDiff(McField f)
		{
			float[] DebugVar = null;
			return GetXDiff(f, ref DebugVar);
		}
		/// <summary>
		/// Checks the field's first and last columns for cells at or below -limited. A side
		/// qualifies with more than CellPosNumber hits that also make up at least percentOfPos of
		/// the rows. If the other side has about as many hits, no correction is made. Otherwise the
		/// mean value times cell width l times Constant gives the result. With a 10-row matrix, 8
		/// left hits averaging -0.5, 1 right hit, l=20, Constant=1 and diffpow=1: 0.5*1*0.5*20=5.
		/// </summary>
		private int GetXDiff(McField f, ref float[] DebugVar)
		{
			float[][] a = (float[][])RelMatrix[f.FieldNum];
			int iRemoveCorner = RemoveCorner;
			int nLeftPos = 0;
			int nRightPos = 0;
			float TongLeft = 0;
			float TongRight = 0;
			float Tong = 0;
			// Integer division, so a remainder of pixels is dropped.
			int l = f.Width / a[0].Length;
			if (a.Length == 1)
			{
				iRemoveCorner = 0;
			}
			else
			{
				int y = 0;
				// y is 0, so every row is scanned; GetYDiff instead skips RemoveCorner cells at
				// each end.
				for (int i = y; i < a.Length - y; i++)
				{
					if (a[i][0] <= -limited)//Focus left positive significant
					{
						nLeftPos++;
						TongLeft += a[i][0];
					}
					if (a[i][a[0].Length - 1] <= -limited)
					{
						nRightPos++;
						TongRight += a[i][a[0].Length - 1];
					}
				}
				if (nLeftPos > CellPosNumber && nLeftPos >= percentOfPos * a.Length)
				{
					// A ratio rounding to 1, roughly between 0.5 and 1.5, means both sides are hit
					// about equally.
					if (Math.Round((float)nRightPos / nLeftPos, 0) == 1)
					{
						iRemoveCorner = 0;
					}
					else
					{
						if (nLeftPos > nRightPos)
						{
							// The left mean is negated so that left hits give a positive
							// correction and right hits give a negative one.
							Tong = -TongLeft / nLeftPos;
						}
						else
						{
							Tong = TongRight / nRightPos;
						}
						if (diffpow == 0)
						{
							iRemoveCorner = (int)(Tong * l * Constant);
						}
						else
						{
							iRemoveCorner = (int)(Tong * Constant * Math.Abs(Tong) * l);
						}
					}
				}
				else if (nRightPos > CellPosNumber && nRightPos >= percentOfPos * a.Length)
				{
					if (Math.Round((float)nLeftPos / nRightPos, 0) == 1)
					{
						iRemoveCorner = 0;
					}
					else
					{
						Tong = TongRight / nRightPos;
						if (diffpow == 0)
						{
							iRemoveCorner = (int)(Tong * l * Constant);
						}
						else
						{
							iRemoveCorner = (int)(Tong * Constant * Math.Abs(Tong) * l);
						}
					}
				}
				else
				{
					iRemoveCorner = 0;
				}
			}
			// A non-null DebugVar needs at least seven slots.
			if (DebugVar != null)
			{
				DebugVar[0] = nLeftPos;
				DebugVar[1] = nRightPos;
				DebugVar[2] = TongLeft;
				DebugVar[3] = TongRight;
				DebugVar[4] = Tong;
				DebugVar[5] = l;
				DebugVar[6] = iRemoveCorner;
			}
			return iRemoveCorner;
		}

		private Point ShiffMark;
		private Point StdMark;


		private int GetYDiff(McField f)
		{
			float[] DebugVar = null;
			return GetYDiff(f, ref DebugVar);
		}
		/// <summary>
		/// Same scheme as GetXDiff, but on the top and bottom rows, using cell height h and
		/// skipping RemoveCorner columns at each end.
		/// </summary>
		private int GetYDiff(McField f, ref float[] DebugVar)
		{
			float[][] a = (float[][])RelMatrix[f.FieldNum];
			int iRemoveCorner = 0;
			int nLeftPos = 0;
			int nRightPos = 0;
			float TongLeft = 0;
			float TongRight = 0;
			float Tong = 0;
			int h = f.Height / a.Length;
			if (a.Length == 1)
			{
				iRemoveCorner = 0;
			}
			else
			{
				int y = RemoveCorner;
				for (int j = y; j < a[0].Length - y; j++)
				{
					if (a[0][j] <= -limited)
					{
						nLeftPos++;
						TongLeft += a[0][j];
					}
					if (a[a.Length - 1][j] <= -limited)
					{
						nRightPos++;
						TongRight += a[a.Length - 1][j];
					}
				}
				if (nLeftPos > CellPosNumber && nLeftPos >= percentOfPos * a[0].Length)
				{
					if (Math.Round((float)nRightPos / nLeftPos, 0) == 1)
					{
						iRemoveCorner = 0;
					}
					else
					{
						if (nLeftPos > nRightPos)
						{
							Tong = -TongLeft / nLeftPos;
						}
						else
						{
							Tong = TongRight / nRightPos;
						}
						if (diffpow == 0)
						{
							iRemoveCorner = (int)(Tong * h * Constant);
						}
						else
						{
							iRemoveCorner = (int)(Tong * Constant * Math.Abs(Tong) * h);
						}
					}
				}
				else if (nRightPos > CellPosNumber && nRightPos >= percentOfPos * a[0].Length)
				{
					if (Math.Round((float)nLeftPos / nRightPos, 0) == 1)
					{
						iRemoveCorner = 0;
					}
					else
					{
						Tong = TongRight / nRightPos;
						if (diffpow == 0)
						{
							iRemoveCorner = (int)(Tong * h * Constant);
						}
						else
						{
							iRemoveCorner = (int)(Tong * Constant * Math.Abs(Tong) * h);
						}
					}
				}
				else
				{
					iRemoveCorner = 0;
				}
			}
			if (DebugVar != null)
			{
				DebugVar[0] = nLeftPos;
				DebugVar[1] = nRightPos;
				DebugVar[2] = TongLeft;
				DebugVar[3] = TongRight;
				DebugVar[4] = Tong;
				DebugVar[5] = h;
				DebugVar[6] = iRemoveCorner;
			}
			return iRemoveCorner;
		}
		/// <summary>
		/// Stores by FieldNum rather than by loop index, and uses the mark-shifted field from
		/// GetField.
		/// </summary>
		private void CalculateMatrix()
		{
			McField f = null;
			for (int i = 0; i < Params.ListFields.Count; i++)
			{
				f = GetField(i);
				RelMatrix[f.FieldNum] = Helper.CountDark(b, f, f.StdDark);
				if (Program.Debug == "1" && Program.Debugging)
				{
					ViewMatrix[f.FieldNum] = Helper.CountDark(b, f, 0.0f);
				}
			}
		}
		/// <summary>
		/// Builds one 0/1 string per line of the grid. The Doc direction reads the matrix
		/// column-wise. A cell is marked when its value is above RatioDark, raised by 0.2 for
		/// TraloiSo fields.
		/// </summary>
		private string[] CompResult(McField f)
		{

			string[] s = new string[f.Number];
			string si = "";
			int m = f.Direction == FieldDirection.Doc ? f.GridSize.X : f.GridSize.Y;
			int n = f.Direction == FieldDirection.Doc ? f.GridSize.Y : f.GridSize.X;
			float[][] v = (float[][])RelMatrix[f.FieldNum];
			float ratio = PubVars.RatioDark + (f.FieldType == FieldNames.TraloiSo ? 0.2f : 0);
			for (int j = 0; j < n; j++)
			{
				for (int i = 0; i < m; i++)
					if ((f.Direction == FieldDirection.Doc ? v[i][j] : v[j][i]) > ratio)
						si += "1";
					else
						si += "0";
				// With several marks on a line, only the strongest is kept, and only when it is at
				// least clearRatio times the second strongest. Otherwise all marks stay.
				if (si.IndexOf("1") != si.LastIndexOf("1"))
				{
					//保证一行只有一个1
					float max = 0, oldmax = 0, min = 0;
					int maxPos = 0;
					for (int i = 0; i < si.Length; i++)
					{
						if (si[i] == '1')
						{

							min = f.Direction == FieldDirection.Doc ? v[i][j] : v[j][i];
							if (max < min)
							{
								oldmax = max;
								max = min;
								maxPos = i;
							}
							else if (oldmax < min)
							{
								oldmax = min;
							}
						}
					}
					float clearRatio = PubVars.RatioDiff;
					// A mid-strength maximum lowers the ratio needed. With RatioDiff 1.5, max 0.75
					// and oldmax 0.6, clearRatio is 1.35, and 1.25 falls short, so both marks
					// stay.
					if (max > 0.55f && max < 0.8)
						clearRatio = PubVars.RatioDiff * (max > 0.7 ? 0.9f : 0.75f);
					if (oldmax > 0 && max / oldmax >= clearRatio)
					{
						si = si.Replace("1", "0");
						si = si.Substring(0, maxPos) + "1" + si.Substring(maxPos + 1);
					}
				}
				s[j] = si;
				si = "";
			}
			return s;
		}
		/// <summary>
		/// For SoThuc fields, trailing '\' and '*' are stripped; "1*\" becomes "1". Every remaining
		/// '*' then becomes '\', so blank and multiple marks look the same in the output.
		/// </summary>
		private string FieldResult(McField f)
		{
			string ret = "";
			string[] ss = CompResult(f);
			for (int i = 0; i < ss.Length; i++)
			{
				ret += CompResult(ss[i], f);
			}

			if (f.Type == TypeAnswer.SoThuc)
			{
				while (ret.LastOrDefault() == "\\".First() || ret.LastOrDefault() == "*".First())
				{
					ret = ret.Remove(ret.Length - 1);
				}
			}

			return ret.Replace("*", "\\");
		}
		/// <summary>
		/// Exactly one mark at p maps to RetAvailable[p], or to "?" past its end. Two or more marks
		/// give "*", and none gives "\".
		/// </summary>
		private string CompResult(string result, McField f)
		{
			string s = "";
			string retAv = f.RetAvailable;
			int p = result.IndexOf("1");
			int pp = result.LastIndexOf("1");
			if (p == pp && p >= 0)//1개만 검출	ok
			{
				if (p < retAv.Length)
				{
					return retAv[p].AsString();
				}
				else
				{
					return "?";
				}
			}
			else
			{
				if (p >= 0 && p < result.Length)//more than one
				{
					s = "*".AsString();
				}
				else//no choice
				{
					s = @"\".AsString();
				}
			}
			return s;
		}
		/// <summary>
		/// Fields are processed in list order. When the error code is anything other than None or
		/// MarkNotFound, each field gets f.Number backslashes instead of a read. DungSai answers
		/// are comma-separated per character, and that form also goes into the row.
		/// </summary>
		private string CompResult(DataRow result, bool showCheck = false)
		{
			string ret = "";
			McField f = null;
			for (int i = 0; i < Params.ListFields.Count; i++)
			{
				f = Params.ListFields[i];
				string r = (PubVars.ErrCode != ErrorCode.None && PubVars.ErrCode != ErrorCode.MarkNotFound) ? "".PadLeft(f.Number, @"\".First()) : FieldResult(f);
				if (f.Type == TypeAnswer.DungSai)
				{
					r = string.Join(",", r.Select(x=>x.ToString()).ToArray());
					ret += ("," + r);
				}
				else {
					ret += ("," + r);
				}
				// Column names are offset by StartIndex, so the first field goes to
				// "Field"+StartIndex.
				result["Field" + (i + Params.StartIndex).AsString()] = r;
				if (showCheck)
					f.Value = r;
			}
			// Drops the leading comma added before the first field.
			if (ret.Length > 0)
				return ret.Substring(1);
			return "";
		}
		public string ScanResult(DataRow dr, bool showCheck = false)
		{
			return CompResult(dr, showCheck);
		}
	}

}
