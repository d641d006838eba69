/*
 * Uploads one file as a multipart/form-data POST and returns the server's response body as text.
 * The two shorter overloads pass through to the full one, using the built-in URL and default
 * values for the form field name, content type and cookies. The body has three parts: a UTF-8 part
 * header naming the field and file, the raw file bytes, and an ASCII closing boundary.
 * Content-Length is set to the total of the three before the request stream is opened. Any
 * exception is swallowed, the result is an empty string, and the shared static LastError holds a
 * generic message.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Collections.Specialized;

namespace AlveNia.CommonTypes
{
	class HTTPHelper
	{
		#region Public Methods

		public static string UploadFileEx(string uploadfile)
		{
			return UploadFileEx(uploadfile, UploadFileHelperURL);
		}
		
		public static string UploadFileEx(string uploadfile, string url)
		{
			return UploadFileEx(uploadfile, url, null, null, null, null);
		}


		public static string UploadFileEx(string uploadfile, string url, string fileFormName, string contenttype, NameValueCollection querystring, CookieContainer cookies)
		{
			// LastError is static and shared by every call, so it is cleared first and describes
			// only the most recent upload.
			m_LastError = ""; 
			
			if ((fileFormName == null) ||
			(fileFormName.Length == 0))
			{
				fileFormName = "userfile";
			}
			
			if ((contenttype == null) ||
				(contenttype.Length == 0))
			{
				contenttype = "application/octet-stream";
			}
            
			if (cookies == null)
            {
                cookies = new CookieContainer();
            }

			string qs = "";

			if (querystring != null)
			{
				qs = "?";

				foreach (string key in querystring.Keys)
				{
					// Keys and values are appended without encoding, and a trailing '&' is left.
					// For example, {a=1, b=2} gives ?a=1&b=2&.
					qs  += key + "=" +querystring.Get(key) +"&";   
				}
			}
			
			Uri uri = new Uri(url + qs);
				
			// The boundary is ten dashes followed by the current tick count in hexadecimal, so
			// each call normally gets a different value.
			string boundary = "----------" +  DateTime.Now.Ticks.ToString("x");				
			HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(uri);
            webrequest.CookieContainer = cookies;
            webrequest.ContentType = "multipart/form-data; boundary=" + boundary;
            webrequest.Method = "POST";
    
            StringBuilder sb = new StringBuilder();
            sb.Append("--");
            sb.Append(boundary);
            sb.Append("\r\n");
            sb.Append("Content-Disposition: form-data; name=\"");
            sb.Append(fileFormName);
            sb.Append("\"; filename=\"");
            sb.Append(Path.GetFileName(uploadfile));
            sb.Append("\"");
            sb.Append("\r\n");
            sb.Append("Content-Type: ");
            sb.Append(contenttype);
            sb.Append("\r\n");
            sb.Append("\r\n");

            string postHeader = sb.ToString();
            byte[] postHeaderBytes = Encoding.UTF8.GetBytes(postHeader);
            
            // Build the trailing boundary string as a byte array
            // ensuring the boundary appears on a line by itself
            byte[] boundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            FileStream fileStream = null;
            WebResponse response = null;
            StreamReader sr = null;
            String result = string.Empty;

            try
            {
                fileStream = new FileStream(uploadfile, FileMode.Open, FileAccess.Read);

                // ContentLength must equal exactly the bytes written below. For example, a
                // 200-byte header, a 10,000-byte file and a 50-byte trailer give 10,250.
                long length = postHeaderBytes.Length + fileStream.Length + boundaryBytes.Length;
                webrequest.ContentLength = length;
                
                Stream requestStream = webrequest.GetRequestStream();
                
                // Write out our post header
                requestStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);
    
                // Write out the file contents
                byte[] buffer = new Byte[checked((uint)Math.Min(4096, (int)fileStream.Length))];
                int bytesRead = 0;
                // The buffer holds at most 4096 bytes, or the file length if that is smaller. An
                // empty file gives a zero-length buffer, and the loop writes nothing.
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    requestStream.Write(buffer, 0, bytesRead);

                // Write out the trailing boundary
                requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                response = webrequest.GetResponse();
                sr = new StreamReader(response.GetResponseStream());

                result = sr.ReadToEnd();
                return result;
            }
            catch (Exception)
            {
				m_LastError = "HTTP ERROR";
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();

                if (response != null)
                    response.Close();

                if (sr != null)
                    sr.Close();
            }
        
            // This line is reached only after an exception, so it returns the empty initial
            // result.
            return result;
		}

		#endregion

		#region Private Members

		private const string UploadFileHelperURL = "http://www.vendor.example/usage_stat/myscript.php";
		private static string m_LastError;  

		#endregion

		#region Public Properties

		public static string LastError
		{
			get { return m_LastError; }
		}

		#endregion
	}
}
