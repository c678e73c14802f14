using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvaRa.Tests
{
    /// <summary>
    /// One fresh data folder for the whole run: the program's databases are static and open once,
    /// on first use, from PublicVars.DataDir (set at start by LoadPubVars).
    /// </summary>
    static class TestData
    {
        private static string dataDir;

        public static string DataDir
        {
            get
            {
                if (dataDir == null)
                {
                    dataDir = Path.Combine(Path.GetTempPath(), "selvara-tests-" + Path.GetRandomFileName());
                    Directory.CreateDirectory(dataDir);
                    PublicVars.DataDir = dataDir;
                }
                return dataDir;
            }
        }
    }
}
