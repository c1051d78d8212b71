/*
 * Sends raw image bytes as the body of a single HTTP POST to the endpoint in config.Url and
 * returns the server's reply text. UploadAndroidImage only passes the Url on to UploadImageFile.
 * UploadImageFile builds the request, writes the bytes, and reads the reply as UTF-8. Any
 * exception raised inside that exchange becomes the string "-1".
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace RenleDor
{
        public class UploadImage
        {
            public UploadImage()
            { }
            /// <summary>
            /// A null ObjUrl throws here, before UploadImageFile's try block, so the exception
            /// reaches the caller instead of becoming "-1".
            /// </summary>
            public string UploadAndroidImage(config ObjUrl, byte[] imgdatabyte)
            {
                return this.UploadImageFile(ObjUrl.Url, imgdatabyte);

            }

            public string UploadImageFile(string URL, byte[] imageFileData)
            {
                string strResult = "";
                HttpWebRequest req = null;
                HttpWebResponse rsp = null;
                StreamReader reader = null;
                System.IO.Stream stream = null;
                try
                {
                    req = (HttpWebRequest)WebRequest.Create(URL);

                    req.Method = "POST";
                    req.Accept = "*/*";
                    // 50000 ms (50 seconds) bounds the waits in GetRequestStream and GetResponse,
                    // and overrunning it throws, which yields "-1".
                    req.Timeout = 50000;
                    req.KeepAlive = false;
                    req.AllowAutoRedirect = false;
                    req.AllowWriteStreamBuffering = true;

                    req.ContentType = "binary/octet-stream";
                    // ContentLength must equal the number of bytes written below. A null array
                    // throws here inside the try, so the method returns "-1".
                    req.ContentLength = imageFileData.Length;

                    stream = req.GetRequestStream();
                    stream.Write(imageFileData, 0, imageFileData.Length);
                    stream.Close();

                    // An HTTP error status makes GetResponse throw a WebException, which the catch
                    // turns into "-1".
                    rsp = (HttpWebResponse)req.GetResponse();
                    reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8);
                    strResult = reader.ReadToEnd();
                }
                catch (Exception)
                {
                    strResult = "-1";
                }
                finally
                {
                    if (req != null)
                    {
                        req.Abort();
                        req = null;
                    }
                    if (rsp != null)
                    {
                        rsp.Close();
                        rsp = null;
                    }
                    if (reader != null)
                    {
                        reader.Close();
                        reader = null;
                    }
                    if (stream != null)
                    {
                        stream = null;
                    }

                }
                return strResult;
            }
        }
    }
