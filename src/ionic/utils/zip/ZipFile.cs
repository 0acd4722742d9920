using System;
using System.IO;
using System.IO.Compression;

namespace ionic.utils.zip
{
  /// <summary>
  /// Fills the part of the ionic zip library that this project lacks: reading a zip file and
  /// extracting one folder of it. The work is handed on to System.IO.Compression.
  /// </summary>
  public class ZipFile
  {
      /// <summary>
      /// Reads a zip file. Throws when the file is no zip. The file is read whole and closed
      /// before this returns, so it can be rewritten at once.
      /// </summary>
      public static ZipFile Read(string fileName, bool trace)
      {
          ZipFile zip = new ZipFile();
          zip._Archive = new ZipArchive(new MemoryStream(File.ReadAllBytes(fileName)), ZipArchiveMode.Read);
          if (trace)
          {
              foreach (ZipArchiveEntry entry in zip._Archive.Entries)
              {
                  Console.WriteLine(entry.FullName);
              }
          }
          return zip;
      }

      /// <summary>
      /// Writes each file that lies in a folder named dir, at any depth, to
      /// target + dir + separator + its file name, creating the folder and overwriting files
      /// already there.
      /// </summary>
      public void ExtractDir(string target, string dir, bool trace)
      {
          string useDir = target + dir + Path.DirectorySeparatorChar;
          foreach (ZipArchiveEntry entry in _Archive.Entries)
          {
              string[] parts = entry.FullName.Split('/', '\\');
              if (entry.Name.Length == 0 || Array.IndexOf(parts, dir, 0, parts.Length - 1) < 0)
              {
                  continue;
              }
              if (trace)
              {
                  Console.WriteLine(entry.FullName);
              }
              Directory.CreateDirectory(useDir);
              entry.ExtractToFile(useDir + entry.Name, true);
          }
      }

      private ZipArchive _Archive;
  }
}
