/*
 * Loads a fixed-width recognition result text file into a DataTable shaped by the template named
 * in a companion ".log" file. Open reads the template path and directory from that log,
 * deserializes the McTemplate, builds an empty result table through ScannerUtils, then reads lines
 * until the end of the file or a blank line. Header columns come from fixed offsets and field
 * columns from GetRow. Failures are shown in a message box and return null.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Reporting;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.Scanner
{
	public class OpenFile
	{
		public OpenFile()
		{
		}

		/// <summary>
		/// Returns "" when start is at or past the end of the line, otherwise up to len characters,
		/// cut at the line end; for a line of length 10 with start 4 and len 6, 4 + 6 is not below
		/// 10, so Substring(4) is used and still returns 6 characters.
		/// </summary>
		private static string GetStr(string row, int start, int len)
		{
			if(row.Length <= start) return "";
			if (start + len < row.Length)
			{
				return row.Substring(start, len);
			}
			else
			{
				return row.Substring(start);
			}
		}

		public static DataTable Open(string file)
		{
			//Лучше читать layout из log файла, что бы данные результата всегда правильно читались, даже если потом сетка поменяется
			string infofile = file + ".log";
			string templateFileName = Common.ReadSetting("Template", infofile);
			string searchDir = Common.ReadSetting("Directory", infofile);

			// An empty value for either key means the log is missing or incomplete.
			if(templateFileName == "" || searchDir == "")
			{
				MsgBox.Show("Không tìm thấy log file", PubVars.ProNameBrief);
				return null;
			}
			if(!File.Exists(templateFileName))
			{
				MsgBox.Show("Không tìm thấy file mẫu:\n" + templateFileName, PubVars.ProNameBrief);
				return null;
			}

			McTemplate	tpl	= (McTemplate)new XmlSerializationManager().DeSerialize(templateFileName);
			// A null template ends the load with no message.
			if(tpl == null) return null;

			ScannerUtils Plugin = new ScannerUtils(tpl);
			DataTable  data = Plugin.CreateTableResult();
			StreamReader	reader = new StreamReader(file);
			string          row = reader.ReadLine();
			try
			{
				// The page count comes only from columns 2–3 of the first line and is copied into
				// every row. An empty file makes row null, so GetStr throws and the catch returns
				// null.
				int Pages = Convert.ToInt16(GetStr(row, 2, 2));
				while(row != null && row.Trim() != "")
				{
					DataRow dr = data.NewRow();
					GetRow(row, tpl, ref dr);

					// The line layout is Err at 0–1, STT at 4–9, SourceFile at 11–40 and fields
					// from 42.
					dr["Err"] = GetStr(row, 0, 2).Trim();
					dr["STT"]	= GetStr(row, 4, 6).Trim();
					dr["Pages"]		= Pages;
					dr["SourceFile"]= GetStr(row, 11, 30).Trim();

					// Any text after the first "//" is stored as Diff; if there is no "//", Diff
					// is left unset.
					int diffPos = row.IndexOf("//");
					if(diffPos >= 0)
					{
						dr["Diff"] = row.Substring(diffPos + 2);
					}

                    data.Rows.Add(dr);

					row = reader.ReadLine();
				}
			}
			catch
			{
				// The reader is also closed on the failure path before returning null.
				reader.Close();
				MsgBox.Show("File bị lỗi!", PubVars.ProNameBrief);
				return null;
			}
			reader.Close();

			return data;
		}

		/// <summary>
		/// Строка данных
		/// </summary>
		/// <param name="row"></param>
		/// <param name="tpl"></param>
		/// <param name="dr"></param>
		public static bool GetRow(string row, McTemplate tpl, ref DataRow dr)
		{
			// Fields are packed from column 42, page by page in template order, each one Number +
			// BlankNumber characters wide; for example, a field with 5 and 1 reads columns 42–47
			// and the next one starts at 48. A line of 43 characters or fewer fills nothing and
			// returns true, and any failure while reading or assigning a field returns false.
			int Start = 42;
			if(row.Length <= Start + 1) return true;

			ScannerUtils plugin = new ScannerUtils(tpl);
			for(int i = 0; i < tpl.Pages.Count; i ++)
			{
				McPage page = tpl.Pages[i];
				// The column name is "Field" plus the page's starting field index plus the field's
				// position on that page.
				int startField = plugin.GetStartFieldIdx(i);
				for(int f = 0; f < page.Controls.Count; f ++)
				{
					McField field = (McField)page.Controls[f];
					int n1 = field.Number;
					int n2 = field.BlankNumber;
					try
					{
						dr["Field" + StringFunctions.AsString(startField + f)] = row.Substring(Start, n1 + n2);
					}
					catch
					{
						return false;
					}
					Start +=  n1 + n2;
				}
			}
			return	true;
		}
	}
}
