// Build step: makes the game's Resources asset "ff" (a SQLite file, DES-encrypted as CommonUtils.DecryptData expects)
// from the schema and seed SQL text. Usage: ffbuild <out ff.bytes> <config.txt> <sql file>...
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;

/// <summary>
/// Runs the given SQL files in one transaction against a fresh temporary SQLite database. It then
/// encrypts the whole database file with DES-CBC under the config's encrypt_pwd and writes the
/// output; the temporary file is deleted even if a step throws.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: ffbuild <out ff.bytes> <config.txt> <sql file>...");
            return 1;
        }
        // Uses the first line whose text before the first '=' is encrypt_pwd; First throws if
        // there is none, and DES needs the key's UTF-8 bytes to be exactly 8.
        string key = File.ReadAllLines(args[1]).Select(l => l.Split(new[] { '=' }, 2))
            .Where(p => p.Length == 2 && p[0].Trim() == "encrypt_pwd").Select(p => p[1].Trim()).First();
        string dbPath = Path.GetTempFileName();
        try
        {
            // Pooling=False releases the file on dispose, so ReadAllBytes sees the committed data
            // and Delete can remove it.
            using (var conn = new SqliteConnection("Data Source=" + dbPath + ";Pooling=False"))
            {
                conn.Open();
                using (var tr = conn.BeginTransaction())
                {
                    // Files run in argument order, so schema files must precede seed files that
                    // insert into their tables.
                    foreach (string sql in args.Skip(2))
                    {
                        var cmd = conn.CreateCommand();
                        cmd.Transaction = tr;
                        cmd.CommandText = File.ReadAllText(sql);
                        cmd.ExecuteNonQuery();
                    }
                    tr.Commit();
                }
            }
            byte[] plain = File.ReadAllBytes(dbPath);
            using (var des = DES.Create())
            {
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;
                byte[] iv = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
                byte[] enc = des.CreateEncryptor(Encoding.UTF8.GetBytes(key), iv).TransformFinalBlock(plain, 0, plain.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[0])));
                File.WriteAllBytes(args[0], enc);
            }
        }
        finally
        {
            File.Delete(dbPath);
        }
        return 0;
    }
}
