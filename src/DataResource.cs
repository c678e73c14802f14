/*
 * Builds the sample SQLite database in memory once and hands out its file bytes. The embedded SQL
 * script runs into a temporary file inside one transaction; then the file is read into a cache and
 * deleted.
 */
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SelvaRa
{
    /// <summary>
    /// The sample database that seeds the main database and every new exam database, built from
    /// the embedded script Resources/schema.sql.
    /// </summary>
    internal static class DataResource
    {
        /// <summary>
        /// Cached after the first build, so the script runs at most once per process.
        /// </summary>
        private static byte[] sampleData;

        internal static byte[] SampleData
        {
            get
            {
                if (sampleData == null)
                {
                    string script;
                    using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SelvaRa.Resources.schema.sql"))
                    using (var reader = new StreamReader(stream))
                        script = reader.ReadToEnd();
                    string file = Path.GetTempFileName();
                    using (var cn = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file, Pooling = false }.ConnectionString))
                    {
                        cn.Open();
                        using (var tran = cn.BeginTransaction())
                        {
                            // Splits the script on lines that hold only GO, in any letter case the
                            // regex allows, so each batch runs as its own command.
                            foreach (string sql in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
                            {
                                // Skips chunks that are empty or hold only "--" comments, since
                                // executing them would do nothing.
                                if (Regex.Replace(sql, @"--.*$", "", RegexOptions.Multiline).Trim() == "") continue;
                                using (var cmd = new SQLiteCommand(sql, cn, tran))
                                    cmd.ExecuteNonQuery();
                            }
                            // A failing batch throws before Commit, so no half-built file is read.
                            tran.Commit();
                        }
                    }
                    // Closes pooled connections so the temporary file is released before it is
                    // read and deleted.
                    SQLiteConnection.ClearAllPools();
                    sampleData = File.ReadAllBytes(file);
                    File.Delete(file);
                }
                return sampleData;
            }
        }
    }
}
