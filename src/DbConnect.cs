/*
 * Opens and manages the SQLite databases: a system database in PublicVars.DataDir, which holds
 * SysVar settings, the Exam list and print templates, and an optional per-exam database in
 * PublicVars.ExamDir. The static constructor runs before the first member is used. It creates the
 * system database from embedded sample data when it is missing, loads settings, adds missing
 * columns to both databases through updateDB, and picks the exam connection. Other code then goes
 * through Select, ExecSql, ReadField, ReadImage and BatchSave. These bind arguments positionally
 * as @0, @1, … and default to the shared Connection field.
 */
using SelvaRa.Common;
using Newtonsoft.Json;

using PmtSoft.Windows.Forms;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

using static System.Windows.Forms.Application;

namespace SelvaRa
{
   internal static class DbConnect
   {
      /// <summary>
      /// Connection to the current exam's database. It stays null when no exam is selected, the
      /// exam file is missing or the exam is not listed in the system database. The overloads
      /// without a connection argument use this field.
      /// </summary>
      internal static SQLiteConnection Connection = null;
      /// <summary>
      /// Connection to the system database, set by the static constructor only when
      /// PublicVars.DataDir is non-empty.
      /// </summary>
      internal static SQLiteConnection CnMain = null;
      internal const string DatabaseName = "examstorage.dll";
      internal const string SysDatabaseName = "bankstorage.dll";

      /// <summary>
      /// Builds the connection string but does not open it. updateDB, ExecSql, ReadImage and
      /// BatchSave open it on first use, and a data adapter's Fill opens and closes it itself.
      /// </summary>
      internal static SQLiteConnection GetConnection(string path, params string[] subPaths)
      {
         path = CombinePath(path, subPaths);
         return new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path }.ConnectionString);
      }

      /// <summary>
      /// Each sub is joined with Path.Combine and a null start counts as empty, e.g.
      /// CombinePath(@"C:\data", "x", "y.db") gives @"C:\data\x\y.db". A rooted sub discards what
      /// came before it.
      /// </summary>
      internal static string CombinePath(this string path, params string[] subs)
      {
         path = path ?? "";
         foreach (string sub in subs)
         {
            path = Path.Combine(path, sub);
         }
         return path;
      }

      /// <summary>
      /// Writes the embedded sample database bytes to path. Any exception is swallowed and reported
      /// only as false.
      /// </summary>
      internal static bool CopySampleData(string path)
      {
         try
         {
            var data = DataResource.SampleData;
            var file = new FileStream(path, FileMode.OpenOrCreate);
            file.Write(data, 0, data.Length);
            file.Close();
         }
         catch
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Connection string of the last non-system connection passed to updateDB.
      /// </summary>
      private static string currCN = "";
      /// <summary>
      /// Nothing here runs when PublicVars.DataDir is empty, which leaves both connections null.
      /// </summary>
      static DbConnect()
      {
         if (PublicVars.DataDir != "")
         {
            // A fresh system database is cloned from the sample data and emptied of its exam,
            // question, subject, qclass and samplepapergroup rows. Other tables such as SysVar and
            // PrintTemplate keep their sample contents.
            if(!File.Exists(Path.Combine(PublicVars.DataDir, SysDatabaseName)))
            {
               if (!Directory.Exists(PublicVars.DataDir)) Directory.CreateDirectory(PublicVars.DataDir);
               CopySampleData(Path.Combine(PublicVars.DataDir, SysDatabaseName));
               CnMain = GetConnection(PublicVars.DataDir, SysDatabaseName);
               ExecSql("delete from exam", CnMain);
               ExecSql("delete from question", CnMain);
               ExecSql("delete from subject", CnMain);
               ExecSql("delete from qclass", CnMain);
               ExecSql("delete from samplepapergroup", CnMain);
            } else {
               CnMain = GetConnection(PublicVars.DataDir, SysDatabaseName);
            }
            // Loads SysVar as KeyCode → KeyValue. A duplicate KeyCode makes ToDictionary throw.
            Config._settingDB = Select("select * from SysVar", CnMain).
                              AsEnumerable().ToDictionary( r => r["KeyCode"].AsString(), r => r["KeyValue"].AsString() );

            updateDB(CnMain);

            if (PublicVars.CurExam != "" && File.Exists(Path.Combine(PublicVars.ExamDir, DatabaseName)))
            {
               try
               {
                  // The exam database is opened only if CnMain has an Exam row whose ExamNbr
                  // matches CurExam. Any exception is swallowed and leaves Connection as it was.
                  if (Select("Select 0 From Exam Where ExamNbr=@0", CnMain, PublicVars.CurExam).Rows.Count > 0)
                  {
                     Connection = GetConnection(PublicVars.ExamDir, DatabaseName);
                     updateDB(Connection);
                  }
                  else
                     Connection = null;
               }
               catch { }               
            }
            else
               Connection = null;

            try
            {
               var dt = Select("Select TemplateID From PrintTemplate Where Descr='DefaultTemplate'", CnMain);
               // Failures while parsing the stored ids into LiteDB ObjectIds are swallowed, so a
               // bad id just leaves that default unset.
               try
               {
                  if (dt.Rows.Count > 0)
                      PublicVars.DefaultTemplate = new LiteDB.ObjectId(dt.Rows[0][0].AsString());
                  dt = Select("Select HFFTID From HFFT Where Descr='DefaultHeader'", CnMain);
                  if (dt.Rows.Count > 0)
                        PublicVars.DefaultHeader = new LiteDB.ObjectId(dt.Rows[0][0].AsString());
                  dt = Select("Select HFFTID From HFFT Where Descr='DefaultFooter'", CnMain);
                  if (dt.Rows.Count > 0)
                        PublicVars.DefaultFooter = new LiteDB.ObjectId(dt.Rows[0][0].AsString());
               }
               catch { }

               FixData();
            }
            catch
            {
               // Any other failure in this block shows an error naming the system database path
               // and ends the application.
               MsgBox.Show($"Hệ thống có lỗi.\nKhông tìm thấy file: {Path.Combine(PublicVars.DataDir, SysDatabaseName)}", FormBase.ProductInfo.Value);
               Exit();
            }
         }
      }

      /// <summary>
      /// Unlike the static constructor, this does not check the Exam table. It opens the exam file
      /// whenever CurExam is set and the file exists, then migrates and vacuums it. Errors are
      /// swallowed.
      /// </summary>
      internal static void ResetConnecttion()
      {
         try
         {
            if (PublicVars.CurExam != "" && File.Exists(Path.Combine(PublicVars.ExamDir, DatabaseName)))
            {
               Connection = GetConnection(PublicVars.ExamDir, DatabaseName);
               updateDB(Connection);
               ExecSql("vacuum");
            }
            else
               Connection = null;
         }
         catch (Exception) { }
      }

      /// <summary>
      /// Opens the connection if needed and applies schema upgrades. It can run on the same
      /// database again because each column is added only when missing.
      /// </summary>
      public static void updateDB(SQLiteConnection cn)
      {
         if (cn == null) return;

         if (cn.State != ConnectionState.Open)
            cn.Open();

         // Only the system database gets its empty or zero question diffid values set to 1.
         if (cn == CnMain)
         {
            ExecSql("update question set diffid=1 where ifnull(diffid,0)=0", cn);
         }
         else if (currCN != cn.ConnectionString)
         {
            currCN = cn.ConnectionString;
         }

         using (var updColumnCmd = new SQLiteCommand("pragma table_info(baithi);", cn))
         using (var columns = updColumnCmd.ExecuteReader())
         {
            if (columns.Cast<IDataRecord>().FirstOrDefault(r => r["name"].AsString() == "diemct") == null)
               ExecSql("alter table baithi add diemct text", cn);
         }

         using (var updColumnCmd = new SQLiteCommand("pragma table_info(question);", cn))
         using (var columns = updColumnCmd.ExecuteReader())
         {
            if (columns.Cast<IDataRecord>().FirstOrDefault(r => r["name"].AsString() == "sourceid") == null)
               ExecSql("alter table question add sourceid nvarchar(50)", cn);
         }
      }
      /// <summary>
      /// Runs on the shared Connection. If that is null, the result is an empty table.
      /// </summary>
      internal static DataTable Select(string sql, params object[] Params)
      {
         return Select(sql, Connection, Params);
      }

      /// <summary>
      /// Returns a DataTable whose default view does not allow adding rows.
      /// </summary>
      internal static DataTable Select(string sql, SQLiteConnection Connection, params object[] prams)
      {
         var pars = prams.ToList();
         pars.ForEach(x => { if (x is LiteDB.ObjectId) x = x.ToString(); });
         // Text with no "select" in it, as checked via LowerCase, is taken as a table name:
         // "Subject" becomes "Select * From Subject".
         if ((sql.LowerCase().IndexOf("select") < 0))
            sql = "Select * From " + sql;
         SQLiteDataAdapter cmd = new SQLiteDataAdapter(sql, Connection);
         if (pars.Count > 0)
         {
            for (int i = 0; i < pars.Count; i++)
            {
               cmd.SelectCommand.Parameters.Add(new SQLiteParameter("@" + i.ToString(), pars[i]));
            }
         }
         var result = new DataTable();
         result.DefaultView.AllowNew = false;
         // Parameters are bound before this check, but a null connection returns the empty table
         // without running anything.
         if (Connection == null) return result;
         try
         {
            cmd.Fill(result);
         }
         catch(Exception e)
         {
            // Query errors are not thrown. The SQL and exception are appended to error.txt in the
            // startup folder, and the table is returned with whatever rows were filled.
            System.IO.File.AppendAllText(Path.Combine(StartupPath, "error.txt"), $"\t{sql}\n{e}");
         }
         return result;
      }

      internal static int ExecSql(string Sql, params object[] Params)
      {
         return ExecSql(Sql, Connection, CommandType.Text, Params);
      }

      internal static int ExecSql(string Sql, SQLiteConnection Connection, params object[] Params)
      {
         return ExecSql(Sql, Connection, CommandType.Text, Params);
      }
      internal static int ExecSql(string Sql, CommandType type, params object[] Params)
      {
         return ExecSql(Sql, Connection, type, Params);
      }

      /// <summary>
      /// Requires a non-null connection, which it opens if needed. Returns the affected row count
      /// from ExecuteNonQuery, and exceptions propagate to the caller.
      /// </summary>
      internal static int ExecSql(string Sql, SQLiteConnection Connection, CommandType type, params object[] prams)
      {
         var pars = prams.ToList();
         pars.ForEach(x => { if (x is LiteDB.ObjectId) x = x.ToString(); });
         if (Connection.State != ConnectionState.Open)
            Connection.Open();
         using (var cmd = Connection.CreateCommand())
         {
            cmd.CommandText = Sql;
            cmd.CommandType = type;
            if (pars.Count > 0)
            {
               for (int i = 0; i < pars.Count; i++)
               {
                  cmd.Parameters.Add(new SQLiteParameter("@" + i.ToString(), pars[i]));
               }
            }
            return cmd.ExecuteNonQuery();
         }
      }

      internal static object ReadImage(string Sql, string FieldName, params object[] Params)
      {
         return ReadImage(Sql, FieldName, Connection, Params);
      }

      /// <summary>
      /// Returns the named column of the first result row. If there is no row it returns an empty
      /// string, and a NULL value comes back as DBNull.
      /// </summary>
      internal static object ReadImage(string Sql, string FieldName, SQLiteConnection cn, params object[] prams)
      {
         var pars = prams.ToList();
         pars.ForEach(x => { if (x is LiteDB.ObjectId) x = x.ToString(); });
         if (cn.State != ConnectionState.Open)
            cn.Open();
         using (System.Data.SQLite.SQLiteCommand cmd = cn.CreateCommand())
         {
            cmd.CommandText = Sql;
            if (pars.Count > 0)
            {
               for (int i = 0; i < pars.Count; i++)
               {
                  cmd.Parameters.Add(new SQLiteParameter("@" + i.ToString(), pars[i]));
               }
            }
            object result = "";
            using (var dr = cmd.ExecuteReader())
            {
               if (dr.Read())
               {
                  result = dr[FieldName];
               }
            }
            return result;
         }
      }

      internal static object ReadField(string table, string idname, object idval, string field)
      {
         DataTable dt = Select($"Select {field} From {table} Where {idname}=@0", idval);
         if (dt.Rows.Count == 0) return "";
         return dt.Rows[0][0];
      }

      internal static object ReadField(string table, string idname, object idval, string field, SQLiteConnection cn)
      {
         DataTable dt = Select($"Select {field} From {table} Where {idname}=@0", cn, idval);
         if (dt.Rows.Count == 0) return "";
         return dt.Rows[0][0];
      }
      
      /// <summary>
      /// Runs sql unparameterised on the shared Connection. Unlike Select, exceptions from Fill are
      /// not caught.
      /// </summary>
      internal static DataTable SelectProc(string sql)
      {
         SQLiteDataAdapter cmd = new SQLiteDataAdapter(sql, Connection);
         var result = new DataTable();
         cmd.Fill(result);
         return result;
      }
      private static void FixData()
      {

      }

      public static int BatchSave(string sql, DataRow[] drs, params string[] fields)
      {
         return BatchSave((SQLiteConnection)null, sql, drs, fields);
      }

      public static int BatchSave(SQLiteConnection cn, string sql, DataRow[] drs, params string[] fields)
      {
         var conn = cn ?? Connection;
         if (conn.State != ConnectionState.Open)
            conn.Open();
         var ret = new List<int>();
         Func<DataRow, List<SQLiteParameter>> getPars =
            (DataRow dr) =>
            {
               List<SQLiteParameter> pars = new List<SQLiteParameter>();
               for (int i = 0; i < fields.Length; i++)
               {
                  SQLiteParameter prm = new SQLiteParameter("@" + i.ToString());
                  prm.Value = dr[fields[i]];
                  pars.Add(prm);
               }
               return pars;
            };
         // Everything runs in one transaction. If a statement throws, Commit is skipped and
         // disposing the transaction rolls it back.
         using (var transaction = conn.BeginTransaction())
         {
            using (var cmd = conn.CreateCommand())
            {
               cmd.CommandText = sql;
               foreach (DataRow dr in drs)
               {
                  cmd.Parameters.AddRange(getPars(dr).ToArray());
                  ret.Add(cmd.ExecuteNonQuery());
               }
            }
            transaction.Commit();
         }
         return ret.Sum();
      }
      public static int BatchSave(this SQLiteCommand cmd, string sql, params object[] prams)
      {
         var pars = prams.ToList();
         pars.ForEach(x => { if (x is LiteDB.ObjectId) x = x.ToString(); });
         cmd.CommandText = sql;
         cmd.Parameters.Clear();
         for (int i = 0; i < pars.Count; i++)
         {
            cmd.Parameters.Add(new SQLiteParameter("@" + i.ToString(), pars[i]));
         }
         return cmd.ExecuteNonQuery();

      }
      public static void AddParam(this SQLiteCommand cmd, string name, object val)
      {
         cmd.Parameters.Add(new SQLiteParameter(name, val));
      }
   }
}
