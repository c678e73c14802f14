/*
 * Shows the current subject's answer-sheet rows from vBaithi in a grid, flags each row for
 * problems, and lets the user add, edit, delete, undo, filter, view scans and import fixed-width
 * text files. On load, TaskList_Load reads the answer keys into dsdapan and the exam-code list
 * into dsdethi. LoadSetting then reads the sbd ranges, and only after that does LoadData fetch the
 * rows through GetAllTasks and run UpdateBaithi over the whole table. That order matters because
 * the per-row checks read those fields. The grid's DataTable is shared by every handler. After
 * each edit, only the affected flags are recomputed (UpdateTrung, UpdateDethi, UpdateSbd). The
 * filter field is combined with the lot combo by cboLo_SelectedIndexChanged.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Sample;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Marker
{
	/// <summary>
	/// Summary description for TaskList.
	/// </summary>
	public partial class TaskList:FormBase
	{
		/// <summary>
		/// Upper sbd bound taken from the first ttlo row not marked thieu, or long.MaxValue when
		/// there is none; CodeCheck treats a value of 0 or less as no limit.
		/// </summary>
		private long CodeMax;
		private long CodeMin;
		/// <summary>
		/// After LoadSetting this holds the ttlo rows with thieu=true, and an sbd inside any of
		/// their sbdmin..sbdmax ranges fails CodeCheck.
		/// </summary>
		private DataRow[] SkipCode;
		private DataTable dssbd;
		/// <summary>
		/// Exam codes from dethi for the current subject group; a row whose made is missing here
		/// gets loide 'X' unless DbTools.SkipSwapCheck is set.
		/// </summary>
		private List<string> dsdethi = new List<string>();
		/// <summary>
		/// Answer key per exam code, one entry per question. The key "" serves rows whose made has
		/// no key of its own. Entries are added with Add, so loading the same code twice throws.
		/// </summary>
		private Dictionary<string, List<string>> dsdapan = new Dictionary<string, List<string>>();
		/// <summary>
		/// When true, UpdateSlLoi rewrites an answer that is its key followed by one repeat of the
		/// key's last character, and saves it.
		/// </summary>
		private bool autoFix = true;

		public TaskList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void TaskList_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reads the comma-separated office value of the current subject and parses each part, with
		/// 0 for any part that is not a number, so "1,2,x" gives [1, 2, 0]. Rows[0] throws when the
		/// subject row is missing.
		/// </summary>
		public static int[] GetSubjectGroups()
		{
			return (from x in StringFunctions.AsString(DbConnect.Select("select office from subject where subjectid=@0", PublicVars.CurPaperInfo.ID).Rows[0][0]).Split(',')
					select SelvaRa.Common.StringFunctions.ParseInt(x, 0)).ToArray();
		}

		/// <summary>
		/// Runs a database query on every read; the result is passed to each EditorForm.
		/// </summary>
		private int[] SubjectGroups
		{
			get
			{
				return GetSubjectGroups();
			}
		}

		/// <summary>
		/// Returns the rows not marked xoa=-1, ordered by mautin, plus a blank trangthai column.
		/// The query carries limit 20 unless Scanner.PubVars.IsValid or UseSD is set. For a merged
		/// group, each row is rebuilt from the child subjects: every child's answers are appended
		/// in child order, and '\' fills in for a child that has no row with that mautin.
		/// </summary>
		public static DataTable GetAllTasks(bool codiem=false)
		{
			DataTable tbl = DbConnect.Select("Select *,' ' as trangthai From vBaithi Where mamon=@0" + 
											" And ifnull(xoa,0) <> -1 Order By mautin" + (Scanner.PubVars.IsValid || Scanner.PubVars.UseSD ? "" : " limit 20 "), PublicVars.CurPaperInfo.Nbr);
			if (PublicVars.CurPaperInfo.IsGroupWithMerge())
			{
				// The first child's rows form the base table, and each later child is merged into
				// it in list order.
				List<SubSubject> lst = PubFuncs.ChildListSubject();
				tbl = DbConnect.Select("Select *,' ' as trangthai From vBaithi Where mamon=@0 And ifnull(xoa,0) <> -1 Order By mautin" + 
					(Scanner.PubVars.IsValid || Scanner.PubVars.UseSD ? "" : " limit 20 "), lst[0].Nbr);
				for (int i = 1; i < lst.Count; i++)
				{
					DataTable tb2 = DbConnect.Select("Select *,' ' as trangthai From vBaithi Where mamon=@0 And ifnull(xoa,0) <> -1 Order By mautin" +
					(Scanner.PubVars.IsValid || Scanner.PubVars.UseSD ? "" : " limit 20 "), lst[i].Nbr);
					// New mautins from this child are appended only when the combined table
					// already has rows.
					if (tbl.Rows.Count > 0)
					{
						var aaa = from d in tb2.AsEnumerable() join s in tbl.AsEnumerable()
								  on d.Field<long?>("mautin") equals s.Field<long?>("mautin") into lj
								  from r in lj.DefaultIfEmpty()
								  where r == null
								  select d;
						// sl counts the questions of all earlier children. With children of 3 and
						// 2 questions, a row found only in the second child starts as "\\\", and
						// the join below appends its "AB".
						int sl = lst.Take(i).Sum(r => r.QuestCount);
						foreach (var ab in aaa)
						{
							// The child's own answers (and diem, when summed) are joined in below, as
							// for every row.
							DataRow added = tbl.Rows.Add(ab.ItemArray);
							added["traloi"] = added["traloi0"] = "".PadLeft(sl, '\\');
							if (codiem) added["diem"] = DBNull.Value;
						}
					}
					var abc = (from s in tbl.AsEnumerable() join d in tb2.AsEnumerable()
							   on s.Field<long?>("mautin") equals d.Field<long?>("mautin") into lj
							   from r in lj.DefaultIfEmpty()
							   select new { s, r });
					// Appends this child's answers to every row, or QuestCount '\' characters when
					// the child has no row with that mautin; so a first-child-only row "ABC"
					// becomes "ABC\\".
					abc.ToList().ForEach(a => a.s["traloi"] = $"{a.s["traloi"]}{(a.r != null ? a.r["traloi"] : "".PadLeft(lst[i].QuestCount, '\\'))}");

					var abc0 = (from s in tbl.AsEnumerable()
								join d in tb2.AsEnumerable() on s.Field<long?>("mautin") equals d.Field<long?>("mautin") into lj
								from r in lj.DefaultIfEmpty()
								select new { s, r });
					// traloi0 is built the same way as traloi so that UpdateBaithi can compare the
					// two and mark edited rows.
					abc0.ToList().ForEach(a => a.s["traloi0"] = $"{a.s["traloi0"]}{(a.r != null ? a.r["traloi0"] : "".PadLeft(lst[i].QuestCount, '\\'))}");

					if (codiem)
					{
						var ab2 = from s in tbl.AsEnumerable()
								 join d in tb2.AsEnumerable() on s.Field<long?>("mautin") equals d.Field<long?>("mautin") into lj
								 from r in lj.DefaultIfEmpty()
								 where r != null
								 select new { s, r };
						// Scores are summed only over rows this child actually has, with a null
						// diem counting as 0.
						ab2.ToList().ForEach(a => a.s["diem"] = a.s.Field<double?>("diem").GetValueOrDefault() + a.r.Field<double?>("diem").GetValueOrDefault());
					}
				}
			}
			ResultPrinter.GetTTThisinh(tbl, "sbd");
			// Marks all merge edits as unchanged so that they do not show up as pending row
			// modifications.
			tbl.AcceptChanges();
			return tbl;
		}

		/// <summary>
		/// Only the designer columns are shown because AutoGenerateColumns is off. Every row is
		/// flagged before the table is bound, which needs dsdethi, dsdapan and the sbd ranges to be
		/// loaded first.
		/// </summary>
		private bool LoadData()
		{
			this.grid.AutoGenerateColumns = false;
			DataTable dt = GetAllTasks();
			BindLot();
			UpdateBaithi(ref dt);
			grid.DataSource = dt;
			return true;
		}

		private void CheckGroup()
		{
			int hienthi = DbConnect.Select("select * from subject where subjectgroupid=@0 order by startgroup", PublicVars.CurPaperInfo.ID).Rows.Count;
		}

		public static DataTable GetTasks(string mamh)
		{
			// Uses xoa=0 rather than GetAllTasks' "<> -1", so rows added by hand (xoa=1) are not
			// returned.
			return DbConnect.Select("Select * From vbaithi where ifnull(xoa,0)=0 and mamon=@0", mamh);
		}

		/// <summary>
		/// Builds per-code answer keys from the first loaded key list and the hoanvi table. Each
		/// code's rows are ordered by cautron and mapped to the key at cauhoi. For example, rows
		/// (cauhoi 2, cautron 0) and (cauhoi 0, cautron 1) give [key[2], key[0]].
		/// </summary>
		private void LoadStandard(Dictionary<string, object> load)
		{
			var first = load.FirstOrDefault();
			if (first.Value != null)
			{
				var firstdt = (first.Value as Dictionary<string, object>);
				var dapantattao = firstdt["dapan"] as List<string>;
				var dt = DbConnect.Select("select * from hoanvi where mamon=@0 and ifnull(made,'')<>''", PublicVars.CurPaperInfo.Nbr);
				foreach (var group in (from x in dt.AsEnumerable() select new { made = x["made"].ToString(), cauhoi = StringFunctions.ParseInt(x["cauhoi"],0), cautron = StringFunctions.ParseInt(x["cautron"], 0)}).GroupBy(x => x.made).ToList())
                {
					var lst = group.OrderBy(x => x.cautron).Select(x => dapantattao[x.cauhoi]).ToList();
					dsdapan.Add(group.Key, lst);
				}
			}
		}

		private void TaskList_Load(object sender, System.EventArgs e)
		{
			// The "__pt_" setting is set to "1" below, so the missing-key message appears only
			// once per subject.
			bool khongkiemtradethi = StringFunctions.ParseInt(Config.ReadStrSetting("__pt_" + PublicVars.CurPaperInfo.Nbr), 0) > 0;
			DbTools.LoadOption();
			// Without a Struct value the form closes at once, since the answer checks depend on
			// it.
			if (StringFunctions.IsEmptyString(PublicVars.CurPaperInfo.Struct))
			{
				MsgBox.Show("Chưa có công thức chấm, vui lòng thực hiện chức năng nhận dạng trước!");
				this.bnExit_Click(null, null);
				return;
			}
				// Keys are loaded only when Struct contains 'N', and UpdateSlLoi checks only the
				// positions that hold 'N'.
				if (PublicVars.CurPaperInfo.Struct.Contains('N'))
				{
					// LoadDapan gives each exam code's key in that code's order (or the one key
					// under "" when codes are not checked).
					Dictionary<string, object> dt = DbTools.LoadDapan(PublicVars.CurPaperInfo.Nbr);
					foreach (var firstdt in dt)
					{
						List<string> dapantattao = ((firstdt.Value as Dictionary<string, object>)["dapan"] as List<string>);
						dsdapan.Add(firstdt.Key, dapantattao);
					}
					if (dsdapan.Count == 0 && !khongkiemtradethi)
					{
						MsgBox.Show("Vào chức năng 'Chấm thi' nhập đáp án trước để dễ xử lý hơn!");
						Config.WriteSetting("__pt_" + PublicVars.CurPaperInfo.Nbr, "1");
					}
				}
			Config.RandString();
			if (!Scanner.PubVars.IsValid && !Scanner.PubVars.UseSD)
			{
				PmtSoft.Windows.Forms.MsgBox.Show("Phần mềm chưa đăng ký, chỉ sửa được 20 bài thi.", ProductInfo.Value);
			}
			Program.StartWait(this);
			// Stops the form from shrinking below its opening size.
			this.MinimumSize = this.Size;
			this.TaskList_Resize(null, null);
			DbTools.LoadOption();
			// The exam codes and sbd ranges must be loaded before LoadData, because UpdateBaithi
			// reads them for each row.
			DbTools.SynSwapCode(true);
			dsdethi = LoadDethi();
			LoadSetting();
			if (!LoadData())
			{
				Program.StopWait();
				this.Close();
				return;
			}
			bnNew.Enabled = AllowImport();
			mnuAdd.Enabled = this.bnNew.Enabled;
			this.bnImport.Enabled = this.bnNew.Enabled;
			this.bnImportParam.Enabled = this.bnNew.Enabled;
			DataTable tbl = (grid.DataSource as DataTable);
			// When the question count is unknown, SwapList tries first. For a single subject the
			// count is then taken from the first row's answers and saved to Subject; with no rows
			// the form closes.
			if (PublicVars.CurPaperInfo.QuestCount <= 0)
			{
				SwapList.UpdateNoOfQuestion();
				if (PublicVars.CurPaperInfo.QuestCount <= 0)
				{
					if (PublicVars.CurPaperInfo.IsSingle)
					{
						if (tbl.Rows.Count > 0)
						{
							int sl = DbTools.SplitAnswers(tbl.Rows[0]["traloi"]).Length;
							DbConnect.ExecSql("Update Subject Set NoOfQuestions=" + sl.ToString() + " Where SubjectID=@0", PublicVars.CurPaperInfo.ID);
							PublicVars.CurPaperInfo.QuestCount = sl;
						}
						else
						{
							MsgBox.Show($"Chưa nhập số câu hỏi, vào sửa môn thi để cập nhật số câu hỏi.", ProductInfo.Value);
							this.Close();
							return;
						}
                    }
                }
			}
			// Only warns. A mismatch between the stored count and the first row's answers does not
			// stop loading.
			if (tbl.Rows.Count > 0)
			{
				int ncau = DbTools.SplitAnswers(tbl.Rows[0]["traloi"]).Length;
				if (ncau != PublicVars.CurPaperInfo.QuestCount)
				{
					MsgBox.Show("Lưu ý: \nSố câu hỏi của môn thi (đã nhập):" + Common.StringFunctions.AsString(PublicVars.CurPaperInfo.QuestCount)
						+"\nSố câu hỏi của một bài thi: "+ ncau.ToString(), ProductInfo.Value);
                }
			}

			lblExam.Text = PublicVars.CurExamDescr;
			lblSubject.Text = PublicVars.CurPaperInfo.Descr;
			EnableWithSwap();
			grid_SelectionChanged(null, null);
			SetUndoEnable();

			// This handler is attached to KeyUp, so Ctrl+E acts when the key is released.
			grid.KeyUp += Grid_KeyDown;
			Scanner.PubVars.DemoCount = 0;
			Program.StopWait();
		}

		/// <summary>
		/// Ctrl+E, with a real lot chosen, sets made to the lot id for every row in the table's
		/// DefaultView and saves it as made1. The "\" value is BindLot's all-lots entry, so that
		/// choice is excluded.
		/// </summary>
		private void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			if (cboLo.Visible && e.Control && e.KeyCode == Keys.E)
            {
				if (grid.Rows.Count > 0 && StringFunctions.AsString(cboLo.SelectedValue) != "" && StringFunctions.AsString(cboLo.SelectedValue) != "\\")
                {
					if (MsgBox.Show("Sửa tất cả mã đề thành mã lô?", MsgBoxButton.YesNo) == DialogResult.Yes)
                    {
						var drv = (grid.DataSource as DataTable).DefaultView;
						// ToList forces the Select to run, and running it is what performs the
						// assignments.
						drv.Cast<DataRowView>().Select(v => v["made"] = cboLo.SelectedValue).ToList();
						DbConnect.BatchSave("update baithi set made1=@1 where mamon=@0 and mautin=@2", drv.Cast<DataRowView>().Select(v => v.Row).ToArray(), "mamon", "made", "mautin");
						grid.Refresh();
                    }
                }
            }
		}

		private void SetUndoEnable()
		{
			// Undo is enabled only when vbienban has rows for the current subject.
			bnUndo.Enabled = DbConnect.Select("Select * From vbienban where mamon=@0", PublicVars.CurPaperInfo.Nbr).Rows.Count > 0;
		}

		/// <summary>
		/// Fills the lot combo from the distinct locham values and hides it when there is at most
		/// one lot. Row 0 is an added "\" entry for all lots, which cboLo_SelectedIndexChanged
		/// treats as no lot filter.
		/// </summary>
		private void BindLot()
		{
			DataTable tbl = DbConnect.Select("Select distinct locham as id, locham From baithi Where mamon=@0 Order By locham", PublicVars.CurPaperInfo.Nbr);
			if (tbl.Rows.Count <= 1)
			{
				lblLo.Visible = false;
				cboLo.Visible = false;
				return;
			}
			DataRow border = tbl.NewRow();
			border.ItemArray = new object[] { "\\", "Tất cả" };
			tbl.Rows.InsertAt(border, 0);
			try
            {
				// An empty lot keeps id '' but shows as "Gốc". When there is no empty lot, Select
				// returns an empty array, and the resulting IndexOutOfRangeException is swallowed.
				tbl.Select("locham=''")[0]["locham"] = "Gốc";
			}
			catch { }
			cboLo.DataSource = tbl;
			cboLo.DisplayMember = "locham";
			cboLo.ValueMember = "id";
		}

		private int CountError(string traloi, string sym)
		{
            string traloi1 = "";
            string traloi2 = "";
			// The two segments are cut only when From1 is positive; Substring throws if a segment
			// runs past the end of traloi.
			if (DbTools.From1 > 0)
			{
				traloi1 = traloi.Substring(DbTools.From1 - 1, DbTools.No1);
				traloi2 = traloi.Substring(DbTools.From2 - 1, DbTools.No2);
			}
			traloi1 = StringFunctions.AsString(traloi1).Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E","");
			traloi2 = StringFunctions.AsString(traloi2).Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E","");
			traloi = StringFunctions.AsString(traloi).Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E", "");
			if (sym != "") return traloi.Replace(sym, "").Length - Math.Max(traloi1.Replace(sym, "").Length, traloi2.Replace(sym, "").Length);
			else return traloi.Replace('*'.ToString(), "").Replace('\\'.ToString(), "").Length;
		}

		/// <summary>
		/// The first ttlo row not marked thieu supplies CodeMin and CodeMax, then SkipCode is
		/// reloaded with the thieu rows; so SkipCode briefly holds a different row set within this
		/// method.
		/// </summary>
		private void LoadSetting()
		{
			DataTable dt = DbConnect.Select("Select * From ttlo Where mamon=@0", PublicVars.CurPaperInfo.Nbr);
			SkipCode = dt.AsEnumerable().Where(x => x["thieu"].ToString() != "True").ToArray();
			if (SkipCode.Length > 0)
			{
				CodeMax = StringFunctions.ParseInt(SkipCode[0]["sbdmax"], 0);
				CodeMin = StringFunctions.ParseInt(SkipCode[0]["sbdmin"], 0);
			}
			else
			{
				CodeMax = long.MaxValue;
				CodeMin = 0;
			}
			SkipCode = dt.Select("thieu=true");
		}
		/// <summary>
		/// Accepts an sbd only if it parses as a long, lies within CodeMin..CodeMax, falls in no
		/// SkipCode range, and has no '*' or '\'. With range 1000–1999 and a skip range 1500–1509,
		/// "1200" passes, while "1505" and "12a" fail.
		/// </summary>
		private bool CodeCheck(string code)
		{
			bool Check = true;
			// A bound of 0 or less means that side has no limit.
			long sbdmin = CodeMin <= 0 ? 0 : CodeMin;
			long sbdmax = CodeMax <= 0 ? long.MaxValue : CodeMax;
			long nsbd = 0;
			try
			{
				if (!long.TryParse(code, out nsbd)) return false;
				Check = nsbd >= sbdmin && !(nsbd > sbdmax);
			}
			catch
			{
				return false;
			}
			foreach (DataRow dr in SkipCode)
			{
				try
				{
					if (nsbd >= StringFunctions.ParseInt(dr["sbdmin"],0) && nsbd <= StringFunctions.ParseInt(dr["sbdmax"],0)) return false;
				}
				catch
				{
					return false;
				}
			}
			if (Check)
				return code.IndexOf('*'.ToString()) < 0 && code.IndexOf('\\'.ToString()) < 0;
			else return false;
		}

		private int CountSubstr(string substr, IEnumerable<string> text)
		{
			// Joins without a separator and counts the splits. For ["A\", "\B"] and "\" the joined
			// text "A\\B" splits into 3 parts, giving 2.
			return string.Join("", text).Split(new string[] { substr }, StringSplitOptions.None).Length - 1; 
		}
		private void UpdateLoiDe(ref DataRow dr)
		{
			// When swap checking is skipped, loide keeps whatever value it already had.
			if (!DbTools.SkipSwapCheck)
				if (dsdethi.IndexOf(StringFunctions.AsString(dr["made"])) < 0)
				{
					dr["loide"] = "X";
				}
				else dr["loide"] = "";
		}
		private void UpdateLoiSbd(ref DataRow dr)
		{
			if (!CodeCheck(StringFunctions.AsString(dr["sbd"])))
			{
				dr["loisbd"] = "X";
			}
			else dr["loisbd"] = DBNull.Value;
		}
		/// <summary>
		/// Computes slblk and sldbl for a row. For the 'N' positions, it compares answers with the
		/// key for the row's made, or with the "" key when made has no key of its own. Answers are
		/// first auto-fixed and saved, and each mismatch is added to sldbl.
		/// </summary>
		private void UpdateSlLoi(ref DataRow dr)
		{
			string[] traloi = DbTools.SplitAnswers(dr["traloi"]);
			int errors = 0;
			if ((PublicVars.CurPaperInfo.Struct?.Contains("N") ?? false) && dsdapan.Count > 0)
			{
				// Indices of 'N' in Struct; "NNA" gives [0, 1]. Positions beyond the answers or
				// the key are skipped below.
				int[] novar = PublicVars.CurPaperInfo.Struct.Select((x, i) => x == 'N' ? i : -1).Where(x => x >= 0).ToArray();
				string key = dsdapan.ContainsKey(dr["made"].ToString()) ? dr["made"].ToString() : "";
				if (dsdapan.ContainsKey(key))
				{
					var danhsach = dsdapan[key];
					if (danhsach.Count > 0)
					{
						bool changed = false;
						foreach (int n in novar.Where(x => x < traloi.Length && x < danhsach.Count))
						{
							// The auto-fix applies only to keys shorter than 4 characters. Key
							// "12" with answer "122" or "12*2" leaves one extra character, "2",
							// equal to the key's last character, so the answer becomes "12". The
							// answer "123" is left alone.
							if (autoFix && danhsach[n].Length < 4 && traloi[n] != danhsach[n] && traloi[n].StartsWith(danhsach[n]))
							{
								var ct = traloi[n].Substring(danhsach[n].Length).Replace("\\", "").Replace("*", "");
								if (ct.Length == 1)
								{
									if (ct == danhsach[n].Last().ToString())
									{
										traloi[n] = danhsach[n];
										changed = true;
									}
								}
							}
							if (StringFunctions.ParseDec(traloi[n]) != StringFunctions.ParseDec(danhsach[n]) || StringFunctions.ParseDec(danhsach[n]) == 0)
                            {
								// An answer as long as the key that does not contain it, with at
								// most one '-' and at most one '.', is not counted as an error.
								if (!traloi[n].Contains(danhsach[n]) && danhsach[n].Length == traloi[n].Length)
								{
									if (traloi[n].Where(x => x == '-').Count() <= 1)
										if (traloi[n].Where(x => x == '.').Count() <= 1)
											continue;
								}
								errors++;
							}
						}
						if (changed)
						{
							// Answers are rejoined with ',' and written to baithi. AcceptChanges
							// keeps this automatic fix from counting as a pending edit.
							dr["traloi"] = string.Join(",", traloi);
							DbConnect.ExecSql("update baithi set traloi=@1 where mamon=@0 and mautin=@2", PublicVars.CurPaperInfo.Nbr, dr["traloi"], dr["mautin"]);
							dr.AcceptChanges();
						}
					}
				}
			}
			List<string> t1 = new List<string>();
			List<string> t2 = new List<string>();
			// t1 and t2 are two answer segments given by From1/No1 and From2/No2, using 1-based
			// starts.
			if (DbTools.From1 > 0)
			{
				try
				{
					t1 = traloi.Skip(DbTools.From1 - 1).Take(DbTools.No1).ToList();
					t2 = traloi.Skip(DbTools.From2 - 1).Take(DbTools.No2).ToList();
				}
				catch { }
			}
			// Counts '\' in all answers minus the larger count inside one segment. With 3 in
			// total, 2 in segment 1 and 0 in segment 2, slblk is 1. sldbl adds the key mismatches
			// to the same calculation for '*'.
			dr["slblk"] = CountSubstr('\\'.ToString(), traloi) - Math.Max(CountSubstr('\\'.ToString(), t1), CountSubstr('\\'.ToString(), t2));
			dr["sldbl"] = errors + CountSubstr('*'.ToString(), traloi) - Math.Max(CountSubstr('*'.ToString(), t1), CountSubstr('*'.ToString(), t2));
		}

		/// <summary>
		/// Recomputes every flag for one row. Deleted rows are skipped because reading their fields
		/// throws.
		/// </summary>
		private void UpdateBaithi(ref DataRow dr)
		{
			if (dr.RowState == DataRowState.Deleted) return;
			UpdateSlLoi(ref dr);
			UpdateLoiSbd(ref dr);
			DataTable tb = dr.Table;
			string sbd = StringFunctions.AsString(dr["sbd"]);
			// Compares sbd as strings against every other live row, scanning the whole table for
			// each row, so two rows with an empty sbd flag each other.
			if (tb.AsEnumerable().Where(r => r.RowState != DataRowState.Deleted && StringFunctions.AsString(r["sbd"]) == sbd).Count() > 1)
			{
				dr["loitrung"] = "X";
			}
			else
			{
				dr["loitrung"] = DBNull.Value;
			}
			UpdateLoiDe(ref dr);
			// trangthai becomes "T" for rows with xoa=1 and "S" when traloi no longer equals
			// traloi0; otherwise it is left unchanged.
			if (StringFunctions.AsString(dr["xoa"]) == "1")
			{
				dr["trangthai"] = "T";
			}
			else if (StringFunctions.AsString(dr["traloi0"]) != StringFunctions.AsString(dr["traloi"]))
			{
				dr["trangthai"] = "S";
			}
			if (DbTools.CheckOption(dr["traloi"]) == 3)
			{
				dr["loibl"] = "X";
			}
			else dr["loibl"] = DBNull.Value;
		}
		/// <summary>
		/// Recomputes the flags of every row, as done on load and after subject options change.
		/// </summary>
		private void UpdateBaithi(ref DataTable tb)
		{
			dssbd = DbConnect.Select("Select distinct sbd From vBaithi Where mamon=@0 And ifnull(xoa,0) <> -1 ", PublicVars.CurPaperInfo.Nbr);
			if (PubFuncs.ChildListSubject().Count > 1)
			{
				dssbd = DbConnect.Select("Select distinct sbd From vBaithi Where mamon in(select subjectnbr from subject where subjectgroupid=@0) And ifnull(xoa,0) <> -1 ", PublicVars.CurPaperInfo.ID);
			}
			for (int i = 0; i < tb.Rows.Count; i++)
            {
				DataRow dr = tb.Rows[i];
				UpdateBaithi(ref dr);
			}
			dssbd = null;
		}

		/// <summary>
		/// Only rows flagged as duplicates are recomputed, so after an edit or delete the rows that
		/// used to share an sbd lose their 'X'.
		/// </summary>
		private void UpdateTrung(ref DataTable tb)
		{
			DataRow[] xem = tb.Select("loitrung='X'");
            for (int i = 0; i < xem.Length; i++)
			{
				DataRow dr = xem[i];
				UpdateBaithi(ref dr);
			}
		}

		/// <summary>
		/// Refreshes only loide, after the code list changes.
		/// </summary>
		private void UpdateDethi(ref DataTable tb)
		{
			for (int i = 0; i < tb.Rows.Count; i++)
            {
				DataRow dr = tb.Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					UpdateLoiDe(ref dr);
				}
			}
		}

		/// <summary>
		/// Refreshes only loisbd, after the sbd ranges change.
		/// </summary>
		private void UpdateSbd(ref DataTable tb)
		{
			for (int i = 0; i < tb.Rows.Count; i++)
			{
				DataRow dr = tb.Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					UpdateLoiSbd(ref dr);
				}
			}
		}

		/// <summary>
		/// Shared by the form's and the grid's KeyDown. F6 views the image, F5 adds and F2 edits.
		/// With Ctrl held, D, R, J, T and Z auto-correct codes, filter, open filter settings,
		/// delete and undo.
		/// </summary>
		private void TaskList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.F6:
					bnViewImage_Click(null, null);
					break;
				case Keys.F5:
					bnNew_Click(null, null);
					break;
				case Keys.F2:
					this.bnEdit_Click(null, null);
					break;
			}
			if (e.Control)
			{
				switch (StringFunctions.LowerCase(StringFunctions.AsString((char)e.KeyValue))[0])
				{
					case 'd':
						bnDynEdit_Click(null, null);
						return;
					case 'r':
						bnLogicFilter_Click(null, null); return;
					case 'j':
						bnCustom_Click(null, null); return;
					case 't':
						bnDelete_Click(null, null); return;
					case 'z':
						bnUndo_Click(null, null);return;
				}
			}
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells have index -1 and are ignored.
			if (e.ColumnIndex > -1 && e.RowIndex > -1)
			{
				EditorForm editor = new EditorForm(SubjectGroups);
				editor.CurRow = grid.CurrentRow;
				if (editor.ShowDialog(this) == DialogResult.Yes)
				{
					DataTable tb = (DataTable)grid.DataSource;
					DataRow dr = (grid.CurrentRow.DataBoundItem as DataRowView).Row;
					// After a saved edit, the row, every duplicate-flagged row, the candidate info
					// and the undo state are all refreshed.
					UpdateBaithi(ref dr);
					UpdateTrung(ref tb);
					ResultPrinter.GetTTThisinh(tb, "sbd");
					SetUndoEnable();
				}
			}
		}

		/// <summary>
		/// Reused across image views and replaced on each view; FormClosed closes the last one.
		/// </summary>
		Scanner.ViewForm viewForm = new Scanner.ViewForm();
		protected void bnViewImage_Click(object sender, System.EventArgs e)
		{
			if (!bnViewImage.Enabled) return;
			DataTable tbl = (DataTable)grid.DataSource;
			if (grid.CurrentCell != null)
			{
				string mamon = PublicVars.CurSubjectGroup.IsGroupWithMerge() ? PublicVars.CurSubjectGroup.Nbr : PublicVars.CurPaperInfo.Nbr;
				DataTable tbmon = DbConnect.Select("Select * From Subject Where SubjectNbr=@0", mamon);
				int curRow = grid.CurrentCell.RowIndex;
				try
				{
					string FileDir = PublicVars.ExamDir + "\\" + mamon;
					// Columns 2 and 3 are read by index (the designer's cLocham and tenfile), so
					// changing the designer column order changes the file path. The path is
					// ExamDir\mamon\lot\file, with doubled backslashes collapsed.
					string FName = StringFunctions.AsString(grid[3, curRow].Value);
					try
					{
						FName = StringFunctions.AsString(grid[2, curRow].Value) + @"\" + FName;
					}
					catch { }
					FName = FName.Replace(@"\\", @"\");
					int nofrp = 0;
					try
					{
						nofrp = StringFunctions.ParseInt(((DataRowView)grid.Rows[curRow].DataBoundItem)["sotrang"], 0);
					}
					catch { }
					string sfile;
					string[] ListFiles = new string[nofrp + 1];
					if (nofrp > 0)
					{
						// For multi-page rows, every file with the same extension in the folder is
						// sorted and a slice of nofrp+1 files is taken at tableIndex*(nofrp+1).
						// With sotrang 1 and table row 3, that gives pages[6] and pages[7]. This
						// relies on each row having the same page count and on the sorted files
						// matching the table order.
						string[] pages = Directory.GetFiles(new FileInfo(FileDir + @"\" + FName).Directory.FullName, "*" + FName.Substring(FName.LastIndexOf(".")));
						Array.Sort(pages);
						int basefile = tbl.Rows.IndexOf(((DataRowView)grid.Rows[curRow].DataBoundItem).Row) * (nofrp + 1);
						sfile = pages[basefile];
						for (int i = 0; i <= nofrp; i++)
						{
							ListFiles[i] = pages[i + basefile];
						}
					}
					else
					{
						sfile = FileDir + @"\" + FName.Trim();
						ListFiles[0] = sfile;
					}
					if (!File.Exists(sfile))
					{
						MsgBox.Show("Không tìm thấy file: "+sfile, ProductInfo.Value);
						return;
					}
					string strTemplate = PublicVars.CurDir + @"\Data\Templates\" + StringFunctions.AsString(tbmon.Rows[0]["filemau"]);
					try
					{
						viewForm = new Scanner.ViewForm
						{
							ListFiles = ListFiles,
							ShowInTaskbar = true,
							Template = strTemplate
						};
						viewForm.Designer.WholePageEvent(null, null);
						viewForm.Show();
					}
					catch { }
				}
				catch
				{
					// Any failure while building the path or the page list lands here, including
					// an index past the page list.
					MsgBox.Show("Không có tên file trong dữ liệu bài thi.", ProductInfo.Value); 
					return;
				}
			}
		}
		/// <summary>
		/// The current logic-filter expression, read by cboLo_SelectedIndexChanged; "" means no
		/// logic filter.
		/// </summary>
		private string filter = "";
		/// <summary>
		/// The button text acts as the toggle state. When clogic is "True", any error flag or
		/// threshold matches; otherwise only the thresholds do. For example, cblank 3 and cdouble 0
		/// with clogic off give "False Or slblk&gt;=3".
		/// </summary>
		private void bnLogicFilter_Click(object sender, System.EventArgs e)
		{
			if (bnLogicFilter.Text == "Lọc")
			{
				DataTable tbl = DbConnect.Select("Select * From Subject Where SubjectID=@0", PublicVars.CurPaperInfo.ID);
				int sblank = 0;
				int dbl = 0;
				sblank = StringFunctions.ParseInt(tbl.Rows[0]["cblank"],0);
					dbl = StringFunctions.ParseInt(tbl.Rows[0]["cdouble"],0);
				bool andlogic = StringFunctions.AsString(tbl.Rows[0]["clogic"]) == "True";
				filter = "False";
				if (andlogic)
				{
					filter = "loisbd='X' or loitrung='X' or loibl='X' ";
					if (!DbTools.SkipSwapCheck)
                    {
						filter += " or loide='X'";
					}
					if (sblank > 0)
						filter += " Or slblk>=" + sblank;
					if (dbl > 0)
						filter += " Or sldbl>=" + dbl;
				}
				else
				{
					if (sblank > 0)	filter += " Or slblk>=" + sblank;
					if (dbl > 0) filter += " Or sldbl>=" + dbl;
				}
				// With nothing to filter and the lot combo hidden, the grid is unfiltered and the
				// button text is left unchanged.
				if (filter == "False" && !cboLo.Visible)
				{
					this.grid.UnFilter();
					return;
				}
				bnLogicFilter.Text = "Bỏ lọc";
				cboLo_SelectedIndexChanged(null, null);
			}
			else
			{
				bnLogicFilter.Text = "Lọc";
				this.grid.UnFilter();
			}
		}

		private void bnCustom_Click(object sender, System.EventArgs e)
		{
			CustomFilter alo = new CustomFilter();
			this.ShowForm(alo);
		}

		private void bnEdit_Click(object sender, System.EventArgs e)
		{
			// Acts only when exactly one row is selected, as set by grid_SelectionChanged; it
			// reuses the double-click path.
			if (!bnEdit.Enabled) return;
			grid_CellDoubleClick(null, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex));
			grid.Refresh();
		}

		private void bnNew_Click(object sender, System.EventArgs e)
		{
			DataTable tbl = (DataTable)grid.DataSource;
			DataRow dr = tbl.NewRow();
			// xoa=1 marks a row as added by hand, so UpdateBaithi shows it as "T" and undo deletes
			// it.
			dr["xoa"] = 1;
			tbl.Rows.Add(dr);
			grid.CurrentCell = grid[0, grid.RowCount - 1];
			EditorForm editor = new EditorForm(SubjectGroups);
			editor.IsNew = true;
			editor.CurRow = grid.CurrentRow;
			if (editor.ShowDialog(this) == DialogResult.Yes)
			{
				UpdateBaithi(ref dr);
				ResultPrinter.GetTTThisinh(tbl, "sbd");
				SetUndoEnable();
			}
			else
			{
				// A cancelled editor removes the placeholder row from the table again.
				tbl.Rows.Remove(dr);
			}
		}

		/// <summary>
		/// Returns the single listed code of de's length that matches de once one same position is
		/// removed from both, or null when none or several match. Example: "132" matches "182" at
		/// position 1.
		/// </summary>
		private string AutoCorrectSwaps(string de, DataTable dsde)
		{
			string madecheck1, madecheck2;
			string result1 = null, result2 = null;
			foreach (DataRow d in dsde.Rows)
			{
				madecheck2 = StringFunctions.AsString(d["made"]);
				if (madecheck2.Length != de.Length) continue;
				for (int l = 0; l < madecheck2.Length; l++)
				{
					string de1 = de.Substring(0, l) + de.Substring(l + 1);
					madecheck1 = madecheck2.Substring(0, l) + madecheck2.Substring(l + 1);
					if (de1 == madecheck1)
					{
						if (result1 == null) result1 = madecheck2; else result2 = madecheck2;
					}
				}
			}
			// Null is returned when two codes match, or when one code matches at more than one
			// position, which only an identical code can do.
			return result2 == null ? result1 : null;
		}
		private bool AutoCorrectSwaps(DataRow dr, DataTable dsde)
		{
			string mdchinh = StringFunctions.AsString(dr["made"]);
			// Codes of 2 characters or fewer are never auto-corrected.
			if (mdchinh.Length > 2)
			{
				mdchinh = AutoCorrectSwaps(mdchinh, dsde);
				if (mdchinh != null)
				{
					DbConnect.ExecSql("Update baithi Set made1=@0 Where mamon=@1 And mautin=@2", mdchinh, PublicVars.CurPaperInfo.Nbr, dr["mautin"]);
					dr["made"] = mdchinh;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Auto-corrects only the rows currently flagged loide, using the codes in dethi for the
		/// current subject group, and returns how many rows were changed.
		/// </summary>
		private int AutoCorrectSwaps()
		{
			DataRow[] td = ((DataTable)grid.DataSource).Select("loide='X'");
			DataTable dsde = DbConnect.Select("Select * From dethi Where mamon=@0", PublicVars.CurSubjectGroup.Nbr);
			int result = 0;
			foreach (DataRow d in td)
			{
				if (AutoCorrectSwaps(d, dsde)) result++;
			}
			return result;
		}

		private void bnDynEdit_Click(object sender, System.EventArgs e)
		{
			int sl = AutoCorrectSwaps();
			PmtSoft.Windows.Forms.MsgBox.Show("Đã sửa tự động được (" + StringFunctions.AsString(sl) + ") mã đề.");
		}

		private void bnDelete_Click(object sender, System.EventArgs e)
		{
			if (grid.CurrentCell != null)
			{
				// Deletion is refused for groups that are processed separately without merging.
				if (PublicVars.CurPaperInfo.IsGroupWithoutMerge())
				{
					PmtSoft.Windows.Forms.MsgBox.Show("Môn gộp xử lý riêng không được xóa?");
					return;
				}
				string ch = "";
				// The count appears in the prompt whenever the selection is not exactly one row.
				if (grid.SelectedRows.Count != 1)
					ch = StringFunctions.AsString(grid.SelectedRows.Count) + " ";
				if (MsgBox.Show("Xóa " + ch + " bài thi này?", MsgBoxButton.YesNo) == DialogResult.Yes)
				{
					grid.DeleteSelected();
					DataTable tb =(DataTable)grid.DataSource;
					// Recomputing the duplicate-flagged rows clears any duplicates that the
					// deletion resolved.
					UpdateTrung(ref tb);
					SetUndoEnable();
				}
			}
		}

		/// <summary>
		/// For every child subject, removes the hand-added rows (xoa=1), clears sbd1, made1 and
		/// traloi1, and sets xoa back to 0, so rows soft-deleted with -1 reappear after the reload.
		/// </summary>
		private void bnUndo_Click(object sender, System.EventArgs e)
		{
			if (PmtSoft.Windows.Forms.MsgBox.Show("Xóa tất cả thông tin đã sửa về ban đầu?", PmtSoft.Windows.Forms.MsgBoxButton.YesNo) == DialogResult.Yes)
			{
				foreach (SubSubject s in PubFuncs.ChildListSubject())
				{
					DbConnect.ExecSql("Delete From baithi Where ifnull(xoa,0)=1 And mamon=@0", s.Nbr);
					DbConnect.ExecSql("Update baithi set sbd1='', made1='',traloi1='', xoa=0 Where mamon=@0", s.Nbr);
				}
				this.LoadData();
				this.EnableWithSwap();
			}
		}

		private void TaskList_FormClosed(object sender, FormClosedEventArgs e)
		{
			viewForm.Close();
		}

		private void bnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void bnSwapList_Click(object sender, System.EventArgs e)
		{
			MSwapList alo = new MSwapList();
			alo.ShowDialog(this);
		}

		private void bnReport_Click(object sender, System.EventArgs e)
		{
			Marker.ResultPrinter.PrintReport(PublicVars.CurPaperInfo.Nbr);
		}

		private void bnSubInfo_Click(object sender, System.EventArgs e)
		{
			// Converts the button's position into screen coordinates by adding the form's and
			// split2's offsets, so the menu drops just below the button.
			popupSubject.Show(this.Left + bnSubInfo.Left + split2.Left, this.Top + bnSubInfo.Top + popupSubject.Height + bnSubInfo.Height / 2);
		}

		private void EnableWithSwap()
		{
			// When swap checking is skipped, the made and loide columns and the exam-code menu are
			// hidden.
			mnuSwapEdit.Enabled = !DbTools.SkipSwapCheck;
			made.Visible = !DbTools.SkipSwapCheck;
			Emade.Visible = !DbTools.SkipSwapCheck;
		}
		private void mnuSubEdit_Click(object sender, System.EventArgs e)
		{
			ExamSubOptions alo = new ExamSubOptions();
			if (this.ShowForm(alo) == DialogResult.Yes)
			{
				DbTools.LoadOption();
				DataTable tbl = (DataTable)grid.DataSource;
				// Changed subject options can alter From1/No1 and the swap setting, so every row
				// is re-flagged.
				UpdateBaithi(ref tbl);
				EnableWithSwap();
			}
		}

		public static List<string> LoadDethi()
		{
			// Reads from the subject group's Nbr rather than the current paper's, which is the
			// same source AutoCorrectSwaps reads.
			string mamon = PublicVars.CurSubjectGroup.Nbr;
			List<string> sum = new List<string>();
			foreach (DataRow dr in DbConnect.Select("Select made From dethi Where mamon=@0", mamon).Rows)
			{
				sum.Add(StringFunctions.AsString(dr[0]));
			}
			return sum;
		}
		private void mnuSwapEdit_Click(object sender, System.EventArgs e)
		{
			MSwapList alo = new MSwapList();
			if (this.ShowForm(alo) == DialogResult.Yes)
			{
				DataTable tbl = (DataTable)grid.DataSource;
				dsdethi = LoadDethi();
				UpdateDethi(ref tbl);
			}
		}

		private void mnuCodeEdit_Click(object sender, System.EventArgs e)
		{
			CodeDefine alo = new CodeDefine();
			if (this.ShowForm(alo) == DialogResult.Yes)
			{
				LoadSetting();
				DataTable tbl = (DataTable)grid.DataSource;
				UpdateSbd(ref tbl);
			}
		}

		private void grid_SelectionChanged(object sender, System.EventArgs e)
		{
			// Edit and view image need exactly one selected row, delete needs at least one, and
			// filter and report need at least one row in the table.
			this.bnEdit.Enabled = grid.SelectedRows.Count == 1;
			this.mnuEdit.Enabled = this.bnEdit.Enabled;
			this.bnDelete.Enabled = grid.SelectedRows.Count > 0;
			this.mnuDelete.Enabled = this.bnDelete.Enabled;
			bnViewImage.Enabled = this.bnEdit.Enabled;
			mnuViewImage.Enabled = this.bnViewImage.Enabled;
			bnLogicFilter.Enabled = (grid.DataSource as DataTable).Rows.Count > 0;
			bnCustom.Enabled = bnLogicFilter.Enabled;
			bnReport.Enabled = bnLogicFilter.Enabled;

			// When FullFunction is not McTest24, most editing controls are hidden again on every
			// selection change.
			if (FullFunction != AppVersion.McTest24)
			{
				bnNew.Visible = bnImportParam.Visible = bnImport.Visible = bnUndo.Visible = bnReport.Visible = mnuCodeEdit.Visible =
					bnCustom.Visible = bnLogicFilter.Visible = bnViewImage.Visible = popupMain.Enabled = bnDelete.Visible = bnEdit.Visible = false;
			}
		}

        private void bnImportParam_Click(object sender, EventArgs e)
        {
            ImportTaskOption alo = new ImportTaskOption();
            this.ShowForm(alo);
        }

		private void cboLo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (grid.DataSource == null) return;
			// Joins the logic filter and the lot. For example, filter "loisbd='X'" with lot "L2"
			// gives "(loisbd='X') And locham='L2'". Index 0, the all-lots row, or -1 applies the
			// logic filter alone.
			string dk = filter == "" ? "" : $"({filter}) And ";
			if (cboLo.SelectedIndex <= 0)
			{
				if (filter == "")
				{
					grid.UnFilter();
				}
                else 
				grid.Filter(filter);
				return;
			}
			grid.Filter(dk + "locham='" + StringFunctions.AsString(cboLo.SelectedValue) + "'");
		}

		/// <summary>
		/// Returns ten ints in a fixed order: the 1-based start and the length for sbd, made,
		/// traloi and image, then pblank and pdouble. The list is empty if reading fails or if the
		/// sbd or traloi start or length is not positive.
		/// </summary>
		private ArrayList GetImportParam()
		{
			DataTable dt = DbConnect.Select("Select * From Subject Where SubjectId=@0", PublicVars.CurPaperInfo.ID);
			ArrayList al = new ArrayList();
			try
			{
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pfsbd"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pnsbd"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pfmade"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pnmade"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pftraloi"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pntraloi"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pfimage"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pnimage"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pblank"], 0));
				al.Add(StringFunctions.ParseInt(dt.Rows[0]["pdouble"], 0));

				if ((int)al[0] <= 0 || (int)al[1] <= 0 || (int)al[4] <= 0 || (int)al[5] <= 0)
					return new ArrayList();
				
			}
			catch
			{
				return new ArrayList();
			}
			return al;
		}

		private bool AllowImport()
        {
			return true;
		}

		private bool ImportTask(string file)
		{
			ArrayList al = GetImportParam();
			if (al == null || al.Count == 0) return false;
			FileInfo flInfo = new FileInfo(file);
			string sbd = "";
			string made = "";
			string traloi = "";
			string hinh = "";
			string locham = "";
			// The lot is the file name after its first '_', without the extension, so "M01_L2.txt"
			// gives "L2". A name with no '_' after its first character gives "".
			locham = flInfo.Name;
			locham = locham.Substring(0, locham.LastIndexOf("."));
			if (locham.IndexOf("_") > 0)
			{
				try
				{
					locham = locham.Substring(locham.IndexOf("_") + 1);
				}
				catch { locham = ""; }
			}
			else locham = "";
			string[] Alltext = File.ReadAllLines(file);
			// The returned number is the base that the 1-based line counter is added to when
			// forming each mautin.
			int nsbd = Scanner.Progress.PrepareLocham(locham);
			SQLiteConnection cnn = DbConnect.Connection;
			if (cnn.State != ConnectionState.Open) cnn.Open();
			// All lines of one file are inserted inside a single transaction, which is committed
			// at the end.
			using (SQLiteTransaction trx = cnn.BeginTransaction())
			{
				using (SQLiteCommand cmd = cnn.CreateCommand())
				{
					int i = 1;
					foreach (string s in Alltext)
					{
						try
						{
							// Each field is cut at fixed 1-based columns; a line too short for a
							// field leaves that field empty instead of stopping the import.
							sbd = s.Substring((int)al[0] - 1, (int)al[1]);
						}
						catch
						{
							sbd = "";
						}
						if ((int)al[2] > 0)
						{
							try
							{
								made = s.Substring((int)al[2] - 1, (int)al[3]);
							}
							catch
							{
								made = "";
							}
						}
						else made = "";
						try
						{
							traloi = s.Substring((int)al[4] - 1, (int)al[5]);
						}
						catch
						{
							traloi = "";
						}
						if ((int)al[6] > 0)
						{
							try
							{
								hinh = s.Substring((int)al[6] - 1, (int)al[7]);
							}
							catch
							{
								hinh = "";
							}
						}
						else hinh = "";

						if (Scanner.PubVars.DemoCount++ >= 20 && !Scanner.PubVars.IsValid && !Scanner.PubVars.UseSD) break;
						foreach (SubSubject s1 in PubFuncs.ChildListSubject())
						{
							string ts = traloi;
							// Each child subject gets its slice of the answers from Start
							// (1-based); a line too short for the slice is right-padded with '\'
							// first.
							int start = s1.Start > 0 ? s1.Start - 1 : 0;
							if (ts.Length < start + s1.QuestCount)
							{
								ts = ts.PadRight(start + s1.QuestCount, '\\');
							}
							ts = ts.Substring(start, s1.QuestCount);
							DbConnect.BatchSave(cmd, "Insert Into baithi(mamon,mautin,sbdc,made,traloi,locham,tenfile) Values(@0,@1,@2,@3,@4,@5,@6)",
								s1.Nbr, nsbd + i, sbd, made,ts, locham, hinh.Trim());
						}
						// Every child subject receives the same mautin for a given line, which is
						// how GetAllTasks joins the children again.
						i++;
					}
				}
				trx.Commit();
			}
			return true;
		}

		private void bnImport_Click(object sender, EventArgs e)
		{
			string DataDir = PublicVars.ExamDir;
			// Only files named with the current subject's Nbr, then '_', then the lot, ending in
			// .txt, are imported.
			string[] files = Directory.GetFiles(DataDir, PublicVars.CurPaperInfo.Nbr + "_*.txt");
			int loai = 0;
			Program.StartWait(this);
			foreach (string file in files)
			{
				if (ImportTask(file))
				{
					++loai;
				}
			}
			// The grid is reloaded only if at least one file was imported; otherwise the user is
			// shown the expected name pattern.
			if (loai > 0)
            {
				LoadData();
				Program.StopWait();
				MsgBox.Show($"Đã import được {loai} lô chấm.", ProductInfo.Value);
			}
			else
            {
				Program.StopWait();
				MsgBox.Show("Không tìm thấy file text dạng " + PublicVars.CurPaperInfo.Nbr + "_*.txt trong thư mục\n"+ DataDir, ProductInfo.Value);
			}
		}

		private void grid_Paint(object sender, PaintEventArgs e)
		{
			// Shows the grid's row count, so the total follows the active filter.
			lblSumTask.Text = StringFunctions.AsString(grid.RowCount);
		}

		private void grid_OnPmtGridDeleteRow(DataGridViewRowEventArgs e)
		{
			// Cell 0 holds mautin, the designer's first column. The row is soft-deleted with
			// xoa=-1, which GetAllTasks excludes, and in a merged group the same mautin is marked
			// under every sub-subject.
			string mautin1 = StringFunctions.AsString(e.Row.Cells[0].Value);
			if (PublicVars.CurPaperInfo.IsGroupWithMerge())
            {
				foreach (var ss in PublicVars.ListSubSubject)
				{
					DbConnect.ExecSql("Update baithi Set xoa=-1 Where mamon=@0 And mautin=@1", ss.Nbr, mautin1);
				}
			}
			else DbConnect.ExecSql("Update baithi Set xoa=-1 Where mamon=@0 And mautin=@1", PublicVars.CurPaperInfo.Nbr, mautin1);
		}

        private void grid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
			// The Delete key is routed through the confirmation prompt, and cancelling the event
			// stops the grid from also removing the row by itself.
			bnDelete_Click(null, null);
			e.Cancel = true;
        }
    }
}
