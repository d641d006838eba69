/*
 * Sends one HTTP request and returns the whole body as UTF-8 text, using GET when there is no post
 * data and a form-encoded POST otherwise. The string overloads both call the byte-array overload,
 * which returns success as a bool and keeps the failure text in LastError. The request, response
 * and stream fields are static and are set to null after every call.
 */
using System;
using System.Net;
using System.IO;
using System.Text;

namespace Valdelin.LicenceValidation.Public
{
	public static class HttpHelper
	{
		/// <summary>
		/// Cleared at the start of each request and set only when an exception is caught.
		/// </summary>
		static String m_LastError = string.Empty;
		static HttpWebRequest m_Request = null;
		static HttpWebResponse m_Response = null;
		static Stream m_ResponseStream = null;
		static Stream m_RequestStream = null;
		static Encoding m_defaultEncoding = Encoding.UTF8;

		public static bool TryDoRequest( String url, out String response )
		{
			return TryDoRequest( url, (byte[])null, out response );
		}

		public static bool TryDoRequest( String url, String strPostData, out String response )
		{
			// A null or empty string becomes null bytes, which makes the request a GET.
			byte[] postData = string.IsNullOrEmpty( strPostData ) ? null : GetBytesFromString( strPostData );
			return TryDoRequest( url, postData, out response );
		}
		public static bool TryDoRequest( String url, byte[] postData, out String response )
		{
			m_LastError = string.Empty;
			bool result = false;
			string responseText = string.Empty;

			try
			{
				m_Request = (HttpWebRequest)WebRequest.Create( url );
				m_Request.ContentType = "application/x-www-form-urlencoded";
				if( postData == null )
				{
					m_Request.Method = "GET";
				}
				else
				{
					m_Request.Method = "POST";
					m_Request.ContentLength = postData.Length;
					m_RequestStream = m_Request.GetRequestStream();
					m_RequestStream.Write( postData, 0, postData.Length );

					m_RequestStream.Close();
				}
				m_Response = (HttpWebResponse)m_Request.GetResponse();
				// Any status other than OK returns false with LastError still empty.
				if( m_Response.StatusCode == HttpStatusCode.OK )
				{
					m_ResponseStream = m_Response.GetResponseStream();
					using( StreamReader reader = new StreamReader( m_ResponseStream, m_defaultEncoding ) )
					{
						responseText = reader.ReadToEnd();
						result = true;
					}
				}
			}
			catch( Exception e )
			{
				result = false;
				// Holds the message followed by the full exception text, including its stack
				// trace.
				m_LastError = e.Message + Environment.NewLine + e.ToString();
			}
			finally
			{
				m_Request = null;
				m_Response = null;
				m_ResponseStream = null;
				m_RequestStream = null;

				// Assigned in finally so the out parameter is set on every path; it stays empty
				// unless the body was read.
				response = responseText;
			}
			return result;
		}

		public static String LastError
		{
			get { return m_LastError; }
		}

		private static byte[] GetBytesFromString( string str )
		{
			return m_defaultEncoding.GetBytes( str );
		}
	}
}
