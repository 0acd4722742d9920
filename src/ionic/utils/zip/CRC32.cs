using System;
using System.IO;

namespace ionic.utils.zip
{
  /// <summary>
  /// Computes a CRC-32 with the polynomial used by ZIP.
  /// </summary>
  public class CRC32
  {
      /// <summary>
      /// Indicates the total number of bytes applied to the CRC.
      /// </summary>
      public int TotalBytesRead
      {
          get
          {
              return _TotalBytesRead;
          }
      }
      /// <summary>
      /// Bytes read from the input per chunk.
      /// </summary>
      const int BUFFER_SIZE = 8192;

      /// <summary>
      /// Reads a stream and computes its CRC32.
      /// </summary>
      /// <example>
      /// <code lang="VB">
      /// Private Sub InsureUpToDate()
      ///     Dim crc32 As New ionic.utils.zip.CRC32()
      ///     Using fs As System.IO.Stream = File.Open(_SourceFile, _
      ///                                              FileMode.Open, _
      ///                                              FileAccess.ReadWrite, _
      ///                                              FileShare.None)
      ///         Me._Crc32 = crc32.GetCrc32(fs)
      ///     End Using
      /// End Sub
      /// </code>
      /// </example>
      public uint GetCrc32(System.IO.Stream input)
      {
          return GetCrc32AndCopy(input, null);
      }

      /// <summary>
      /// Reads a stream and computes its CRC32, copying the data read to
      /// the output stream if one is given.
      /// </summary>
      /// <example>
      /// <code lang="VB">
      /// Dim crc32 As New ionic.utils.zip.CRC32()
      /// Using fs1 As System.IO.Stream = IO.File.Open(sourceFile, IO.FileMode.Open, IO.FileAccess.ReadWrite, IO.FileShare.None)
      ///     Using fs2 As New IO.FileStream(tempFile, IO.FileMode.CreateNew, IO.FileAccess.Write)
      ///         _UncompressedSize = fs1.Length 
      ///         Me._Crc32 = crc32.GetCrc32AndCopy(fs1, fs2)
      ///     End Using
      /// End Using
      /// </code>
      /// </example>
      public uint GetCrc32AndCopy(System.IO.Stream input, System.IO.Stream output)
      {
          {
              // The values are uint, so shifts and XORs here cannot overflow. Byte totals past
              // int.MaxValue wrap instead of throwing.
              unchecked
              {
                  uint crc32Result;
                  // CRC-32 as used by ZIP starts from all ones and complements the result. For the
                  // ASCII text "123456789" it returns 0xCBF43926.
                  crc32Result = 0xFFFFFFFF;
                  byte[] buffer = new byte[BUFFER_SIZE];
                  int readSize = BUFFER_SIZE;

                  // The count covers only the most recent call.
                  _TotalBytesRead = 0;
                  int count = input.Read(buffer, 0, readSize);
                  // Each chunk is copied before it is hashed, so the output gets exactly the bytes
                  // that were read.
                  if (output != null) output.Write(buffer, 0, count);
                  _TotalBytesRead += count;
                  while (count > 0)
                  {
                      for (int i = 0; i < count; i++)
                      {
                          // The low byte of the running value, XORed with the input byte, picks
                          // the table entry. The value shifted right by 8 is XORed with that
                          // entry.
                          crc32Result = ((crc32Result) >> 8) ^ crc32Table[(buffer[i]) ^ ((crc32Result) & 0x000000FF)];
                      }
                      count = input.Read(buffer, 0, readSize);
                      if (output != null) output.Write(buffer, 0, count);
                      _TotalBytesRead += count;
                  }

                  return ~crc32Result;
              }
          }
      }

      /// <summary>
      /// Create an instance of the CRC32 class using a polynomial of 0xEDB88320.
      /// </summary>
      public CRC32()
      {
          // This is the official polynomial used by CRC32 in PKZip.
          // Often the polynomial is shown reversed as 0x04C11DB7.
          UInt32 dwPolynomial = 0xEDB88320;

          crc32Table = new UInt32[256];
          UInt32 dwCrc;
          // Entry i is the result of eight reflected shift steps on i. For i = 128, seven even
          // shifts reach 1, and the last step gives 0xEDB88320.
          for (UInt32 i = 0; i < 256; i++)
          {
              dwCrc = i;
              for (UInt32 j = 8; j > 0; j--)
              {
                  if ((dwCrc & 1) == 1)
                  {
                      dwCrc = (dwCrc >> 1) ^ dwPolynomial;
                  }
                  else
                  {
                      dwCrc >>= 1;
                  }
              }
              crc32Table[i] = dwCrc;
          }
      }

      private UInt32[] crc32Table;
      private int _TotalBytesRead;
  }
}
