/*
 * Asks a remote service whether a registered user or this machine's trial may use a product,
 * posting form fields through HttpHelper. A reply starting with '1' means accepted, and digits
 * after it become TrialDaysLeft. Results of the latest call stay in static fields read through
 * LastError, TrialDaysLeft and WasConnectionErrors.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace Valdelin.LicenceValidation.Public
{
	public sealed class Validator
	{
		private static string m_rootDir = "http://www.licensing-vendor.example/users_rt/";
		private static string m_lastError = String.Empty;
		/// <summary>
		/// -1 means no day count was reported; a failed parse sets 0.
		/// </summary>
		private static int m_TrialDaysLeft = -1;
		private const string NoConnectionError = "No Connection";

		public static bool IsValidUser( Product product, UserInfo userInfo )
		{
			return IsValidUser( product, userInfo, false );
		}
		public static bool IsValidUser( Product product, UserInfo userInfo, bool grantTrialIfNotFound )
		{
			ResetStateFields();

			bool result = false;
			String requestString = string.Format
			(
				"name={0}&mail={1}&product={2}&grantnew={3}",
				userInfo.Name,
				userInfo.Email,
				product.ProductCode,
				grantTrialIfNotFound ? "1" : "0"
			);
			string response;
			if( HttpHelper.TryDoRequest( Validator.CheckURL, requestString, out response ) && response.Length > 0 )
			{
				result = '1' == response[ 0 ];
				if( result && response.Length > 1 )
				{
					// For a reply of "115" the remainder "15" gives TrialDaysLeft = 15; a reply of
					// just "1" keeps -1.
					int.TryParse( response.Remove( 0, 1 ), out m_TrialDaysLeft );
				}
				if( !result )
				{
					m_lastError = "User rejected by server";
				}
			}
			else
			{
				// An empty reply also counts as a connection failure, so WasConnectionErrors
				// becomes true.
				m_lastError = NoConnectionError;
			}

			return result;
		}

		/// <summary>
		/// ResetStateFields is not called here, so LastError and TrialDaysLeft keep earlier values
		/// unless this call sets them.
		/// </summary>
		public static bool IsValidTrial( Product product )
		{
			bool result = false;
			string diskSerialNumber = GetTrialId();
			if( string.IsNullOrEmpty( diskSerialNumber ) )
				return false;

			string requestString = string.Format( "product={0}&trialid={1}", product.ProductCode, diskSerialNumber );
			string response;
			if( HttpHelper.TryDoRequest( Validator.CheckTrialURL, requestString, out response ) && response.Length > 0 )
			{
				result = '1' == response[ 0 ];
				if( response.Length > 1 )
				{
					// The day count is parsed even when the trial is refused.
					int.TryParse( response.Remove( 0, 1 ), out m_TrialDaysLeft );
				}
			}
			else
			{
				m_lastError = NoConnectionError;
			}

			return result;
		}

		public static String LastError
		{
			get { return m_lastError; }
		}

		public static int TrialDaysLeft
		{
			get { return m_TrialDaysLeft; }
		}

		public static bool WasConnectionErrors
		{
			get { return NoConnectionError == m_lastError; }
		}

		private static void ResetStateFields()
		{
			m_TrialDaysLeft = -1;
			m_lastError = string.Empty;
		}
		/// <summary>
		/// Reads each WMI disk's PNPDeviceID; break leaves only the property loop, so the last disk
		/// with an ID wins, and the result is empty if none has one.
		/// </summary>
		private static string GetTrialId()
		{
			string id = string.Empty;

			ManagementObjectCollection disks;
			try
			{
				SelectQuery spQuery = new SelectQuery( "Win32_DiskDrive" );
				ManagementObjectSearcher MOS = new ManagementObjectSearcher( spQuery );
				disks = MOS.Get();
			}
			catch( NotImplementedException )
			{
				// No WMI here (Mono): the machine reports no disk id.
				return id;
			}
			foreach( ManagementBaseObject disk in disks )
			{
				foreach( System.Management.PropertyData queryObj in disk.Properties )
				{
					if( queryObj == null ||
						queryObj.Value == null ||
						queryObj.Name != "PNPDeviceID" ||
						queryObj.Type != CimType.String )
						continue;

					id = queryObj.Value as string;
					break;
				};
			}
			// A raw '&' would split the trialid form field, so it becomes ':'.
			return id.Replace( '&', ':' );
		}

		static String CheckURL
		{
			get { return m_rootDir + "check.php"; }
		}
		static String CheckTrialURL
		{
			get { return m_rootDir + "checktrial.php"; }
		}
	}
}
