/*
 * Wraps a LiteDB file used for question import and export. Without a source path it creates a
 * temporary file in export mode, which WriteEntity fills, SaveExport closes and zips, and Dispose
 * deletes. With a path it opens that file for LoadEntity and LoadDesc and leaves it in place on
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiteDB;
using System.IO;

namespace SelvaRa.DB
{
    class ImExData: IDisposable
    {
        string path;
        LiteDatabase LtDb;
        bool isImport=true;
        public ImExData(string src=null)
        {
            if (src == null)
            {
                src = Path.GetTempFileName();
                isImport = false;
            }
            path = src;
            LtDb = new LiteDatabase("Filename=" + path);
        }
        public List<T> LoadEntity<T>()
        {
            return LtDb.GetCollection<T>().FindAll().ToList();
        }
        public FileDesc LoadDesc()
        {
            return LtDb.GetCollection<FileDesc>().FindAll().FirstOrDefault();
        }
        public int WriteEntity<T>(List<T> lst)
        {
            var cl = LtDb.GetCollection<T>();
            // Inserts in batches of 5000 and returns the number of documents inserted.
            return cl.InsertBulk(lst, 5000);
        }
        public void SaveExport(string dbname, string version,string filename)
        {
            var cl = LtDb.GetCollection<FileDesc>();
            if (cl.FindAll().Count() == 0)
            {
                cl.Insert(new FileDesc() { FileName = dbname, Version = version });
            }
            else
            {
                var desc = cl.FindAll().First();
                desc.Version = version;
                desc.FileName = dbname;
                cl.Update(desc);
            }
            // The database is disposed before zipping so the archive takes the file after LiteDB
            // has finished with it. No further reads or writes can follow on this instance.
            LtDb.Dispose();
            DraraRio.Gzip.Zip zz = new DraraRio.Gzip.Zip();
            zz.AddFile(path, "");
            zz.Save(filename);
        }
        

        public void Dispose()
        {
            CloseDB();
            if (!isImport && File.Exists(path)) File.Delete(path);
        }
        public void CloseDB()
        {
            if (LtDb != null) LtDb.Dispose();

        }
    }
}
