/*
 * Lists the versions in a remote directory page and downloads and unpacks the one the user picks,
 * reporting results to the MainForm. GetVersions fetches the page with GetPage, which sends a raw
 * HTTP/1.1 request over a socket. It turns each version link into a CldrVersionInfo and hands the
 * list to the form. SetVersion takes such an entry and caches its core.zip in the working
 * directory through GetZipFile, which strips the response header before writing. It then extracts
 * the archive's "main" folder and passes the extracted file paths to the form. The base URI and
 * the form are the only state shared between calls.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Net;
using System.Net.Sockets;


namespace customcldr
{
    class Download
    {
        /// <summary>
        /// Link targets are appended to its string form with no separator, so a base ending in
        /// "/dir/" plus "1.4/" gives ".../dir/1.4/".
        /// </summary>
        Uri ourURI;
        MainForm mainForm;

        string href = "href=\"";
        string endAtag = "</a>";

        public Download(String URL, MainForm mainForm)
        {
            ourURI = new System.Uri(URL);
            this.mainForm = mainForm;
        }

        internal void GetVersions()
        {
            string dirPage = GetPage(ourURI);
            Console.WriteLine(dirPage);

            // Splitting on the characters '\r' and '\n' leaves an empty entry between each CR LF
            // pair; those contain no href and are skipped.
            string[] lines = dirPage.Split("\r\n".ToCharArray());
            ArrayList versions = new ArrayList();

            for (int i = 0; i < lines.Length; i++)
            {
                int p = lines[i].IndexOf(href); 
                if (p != -1)
                {
                    string sub = lines[i].Substring(p + href.Length);
                    // Only link targets beginning with '0' or '1' count as versions, so other
                    // links in the listing are ignored.
                    if (sub[0] >= '0' && sub[0] <= '1')
                    {
                        p = sub.IndexOf('"');
                        Uri newVer = new Uri(ourURI.ToString() + sub.Substring(0,p));
                        
                        // The label drops the target's last character and adds a tab, so "1.4/"
                        // becomes "1.4" plus a tab, before the description text is appended.
                        string label = sub.Substring(0, p-1) + "\t";
                        // The description is the text after "</a>" up to " -", trimmed, so "  abc
                        // - more" gives "abc"; without " -" the whole trimmed remainder is used.
                        p = sub.IndexOf(endAtag);
                        sub = sub.Substring(p + endAtag.Length);
                        p = sub.IndexOf(" -"); 
                        if (p > 0)
                        {
                            sub = sub.Substring(0, p);
                        }
                        sub = sub.Trim();
                        label += sub;
                        versions.Add(new CldrVersionInfo(newVer, label));
                    }
                }
            }

            mainForm.SetVersions(versions);
        }

        internal void SetVersion(CldrVersionInfo ver)
        {
            // ver.Version is used as a directory URI, and the archive name is appended directly to
            // it.
            Uri zipFile = new Uri(ver.Version + "core.zip");
            String useFileName = zipFile.ToString();
            useFileName = useFileName.Replace(':', '_');
            useFileName = useFileName.Replace('/', '_');
            useFileName = useFileName.Replace('\\', '_');


            Console.WriteLine("pick version " + zipFile);
            Console.WriteLine("dl file " + useFileName);

            mainForm.ChangeLoading("Loading...");

            String unzipTarget = null;
            // Short-circuit order matters: an existing cached zip is unzipped first, and the file
            // is downloaded again only if it is missing or Unzip returns null.
            if (!File.Exists(useFileName) || (unzipTarget = Unzip(useFileName)) == null)
            {
                GetZipFile(zipFile, useFileName);
                unzipTarget = Unzip(useFileName);
            }

            // A null target means extraction failed, and the form's file list is left unchanged.
            if (unzipTarget != null)
            {
                GetLocales(unzipTarget);
            }

            // The loading text is cleared whether or not the download and extraction worked.
            mainForm.ChangeLoading("");

        }

        private void GetLocales(string strDir)
        {
            // Only files directly in the extracted folder are listed, as full paths.
            string[] files = Directory.GetFiles(strDir);
            mainForm.SetCldrFiles(files);
        }

        private string Unzip(string fileName)
        {
            // Every ".zip" in the name is replaced by the directory separator, so "x_core.zip"
            // extracts under "x_core\" on Windows.
            String useTarget = fileName.Replace(".zip", Path.DirectorySeparatorChar.ToString());
            try
            {
                ionic.utils.zip.ZipFile zip = ionic.utils.zip.ZipFile.Read(fileName, false);
                zip.ExtractDir(useTarget, "main", false);
            }
            catch(Exception e)
            {
                Console.Error.WriteLine("exception: "+e);
                return null;
            }

            // Returns the path of the extracted "main" folder with a trailing separator, or null
            // after any exception, which SetVersion treats as failure.
            return useTarget+"main"+Path.DirectorySeparatorChar;
        }

        private static void ReportException(String kind, Exception ex)
        {
            Console.WriteLine(kind + " caught!!!");
            Console.WriteLine("Source : " + ex.Source);
            Console.WriteLine("Message : " + ex.Message);
        }

        #region Simple HTTP Get

        /// <summary>
        /// Just a simple function to get a page from an URL
        /// </summary>
        private String GetPage(Uri pageUri)
        {
            // The request line carries the absolute URI. "Connection: Close" makes the server end
            // the stream after the response, which lets the receive loop stop when Receive returns
            // 0.
            Encoding ascii = Encoding.ASCII;
            String request = "GET " + pageUri + " HTTP/1.1\r\nHost: " + pageUri.Host + "\r\nConnection: Close\r\n\r\n";
            Byte[] requestBytes = ascii.GetBytes(request);
            Byte[] receiveBuffer = new Byte[256];
            String strPage = "";

            try
            {
                Socket socket = null;
                // Only port 80 is used, so this speaks plain HTTP.
                int port = 80;
                IPHostEntry hostEntry = Dns.GetHostEntry(pageUri.Host);

                foreach (IPAddress address in hostEntry.AddressList)
                {
                    IPEndPoint endPoint = new IPEndPoint(address, port);
                    socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    socket.Connect(endPoint);

                    if (socket.Connected)
                    {
                        socket.Send(requestBytes, requestBytes.Length, SocketFlags.None);
                        break;
                    }
                    else
                    {
                        strPage = "Unable to connect to host";
                        socket = null;
                    }
                }

                int received = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                // The result starts with this fixed line followed by the raw response headers.
                // GetVersions tolerates that because it only searches for href markers.
                strPage = "Default HTML page on " + pageUri.Host + ":\r\n";
                strPage += ascii.GetString(receiveBuffer, 0, received);

                // The response is read 256 bytes at a time, and each chunk is decoded as ASCII.
                while (received > 0)
                {
                    received = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                    strPage += ascii.GetString(receiveBuffer, 0, received);
                }
                socket.Close();
            }
            catch (SocketException ex)
            {
                ReportException("SocketException", ex);
            }
            catch (ArgumentNullException ex)
            {
                ReportException("ArgumentNullException", ex);
            }
            catch (NullReferenceException ex)
            {
                ReportException("NullReferenceException", ex);
            }
            catch (Exception ex)
            {
                ReportException("Exception", ex);
            }
            // If an exception is caught, whatever text had been gathered so far is returned, which
            // may be "".
            return strPage;
        }
#endregion


        #region Download a file from site

        /// <summary>
        /// Gets a file using http protocol.  Uses the http Get method, which is current in the 1.1 spec and is used both commercially and privately.
        /// </summary>
        /// <param name="fileUri">Specifies the URL of the file to get</param>
        /// <param name="useFileName">The file name to create and store the file contents.</param>
        private String GetZipFile(Uri fileUri, String useFileName)
        {
            Encoding ascii = Encoding.ASCII;
            String request = "GET " + fileUri + " HTTP/1.1\r\nHost: " + fileUri.Host + "\r\nConnection: Close\r\n\r\n";
            Byte[] requestBytes = ascii.GetBytes(request);
            Byte[] receiveBuffer = new Byte[256];

            try
            {
                Socket socket = null;
                int port = 80;
                IPHostEntry hostEntry = Dns.GetHostEntry(fileUri.Host);

                foreach (IPAddress address in hostEntry.AddressList)
                {
                    IPEndPoint endPoint = new IPEndPoint(address, port);
                    socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    socket.Connect(endPoint);

                    if (socket.Connected)
                    {
                        socket.Send(requestBytes, requestBytes.Length, SocketFlags.None);
                        break;
                    }
                    else
                    {
                        useFileName = "Unable to connect to host";
                        socket = null;
                    }
                }

                // skip the response header, which ends with an empty line
                int received = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                // The state counts progress through the CR LF CR LF that ends the header: 1 after
                // '\r', 2 after "\r\n", 3 after "\r\n\r", and 4 once found. Any other byte resets
                // it to 0.
                int lineEndState = 0;
                int bodyStart = 0;

                while (received > 0)
                {
                    for (int k = 0; k < received; k++)
                    {
                        byte b = receiveBuffer[k];
                        if (b == '\r')
                        {
                            if (lineEndState == 0 || lineEndState == 2)
                                lineEndState++;
                            else
                                lineEndState = 0;
                        }
                        else if (b == '\n')
                        {
                            if (lineEndState == 1)
                            {
                                lineEndState++;
                            }
                            else if (lineEndState == 3)
                            {
                                // bodyStart is the index just after the final '\n' in this buffer.
                                // For example, a header ending at index 253 gives bodyStart 254.
                                bodyStart = k + 1;
                                lineEndState++;
                                break;
                            }
                            else
                            {
                                lineEndState = 0;
                            }
                        }
                        else
                        {
                            lineEndState = 0;
                        }
                    }

                    if (lineEndState == 4)
                        break;

                    received = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                }

                // When the header ends exactly at the end of the chunk, the chunk holds no body
                // bytes, so the next chunk is read and written from offset 0.
                if (bodyStart == received)
                {
                    received = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                    bodyStart = 0;
                }

                Console.WriteLine("using temp file " + useFileName);
                // File.Create replaces any existing cached file of that name.
                using (FileStream fileStream = File.Create(useFileName))
                {
                    while (received > 0)
                    {
                        fileStream.Write(receiveBuffer, bodyStart, received - bodyStart);
                        // Only the first body chunk starts at bodyStart; every later chunk is
                        // written whole.
                        bodyStart = 0;
                        received = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                    }
                }
                socket.Close();
            }
            catch (SocketException ex)
            {
                ReportException("SocketException", ex);
            }
            catch (ArgumentNullException ex)
            {
                ReportException("ArgumentNullException", ex);
            }
            catch (NullReferenceException ex)
            {
                ReportException("NullReferenceException", ex);
            }
            catch (Exception ex)
            {
                ReportException("Exception", ex);
            }
            // The name passed in is returned; SetVersion ignores the return value.
            return useFileName;
        }

#endregion
    }
}
