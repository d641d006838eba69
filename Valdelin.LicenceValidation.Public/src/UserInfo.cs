/*
 * Holds a user's name and email as read-only values; the parameterless constructor leaves both
 * empty, and ToString joins them as "name, email".
 */
using System;

namespace Valdelin.LicenceValidation.Public
{
	public class UserInfo
	{
		protected String m_Name = string.Empty;
		protected String m_Email = string.Empty;

		public UserInfo()
		{
		}

		public UserInfo( String name, String email )
		{
			m_Name = name;
			m_Email = email;
		}

		public String Name
		{
			get { return m_Name; }
		}

		public String Email
		{
			get { return m_Email; }
		}

		public override string ToString()
		{
			return string.Format( "{0}, {1}", m_Name, m_Email );
		}
	}
}
