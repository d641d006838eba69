/*
 * Attaches a full name and a short name to enum members and reads them back by reflection. Both
 * attribute types keep their one string in the shared base field. Each static getter finds the
 * field named by the value's ToString and returns its attribute's text, or an empty string when
 * that member has no such attribute.
 */
using System;

namespace AlveNia.CommonTypes.Attributes
{
    public abstract class SingleStringAttribute : System.Attribute
    {
        protected string m_strID;
        public SingleStringAttribute(string strID)
        {
            m_strID = strID;
        }
    }


    public class EnumElementNameAttribute : SingleStringAttribute
    {

        /// <summary>
        /// The value must be an enum member; a null value throws at GetType before any lookup.
        /// </summary>
        static public string GetName(object value)
        {
            Type type = value.GetType();
            System.Reflection.MemberInfo info = type.GetField(value.ToString());
            EnumElementNameAttribute attrib = System.Attribute.GetCustomAttribute(info, typeof(EnumElementNameAttribute)) as EnumElementNameAttribute ;
            return attrib != null ? attrib.Name : string.Empty;
        }

        public EnumElementNameAttribute(string name)
            :base(name)
        {
        }

        public string Name
        {
            get { return m_strID;  }
        }
    }

    public class EnumElementShortNameAttribute : SingleStringAttribute
    {
        /// <summary>
        /// Works the same way as GetName, reading the short-name attribute instead.
        /// </summary>
        static public string GetShortName(object value)
        {
            Type type = value.GetType();
            System.Reflection.MemberInfo info = type.GetField(value.ToString());
            EnumElementShortNameAttribute attrib = System.Attribute.GetCustomAttribute(info, typeof(EnumElementShortNameAttribute)) as EnumElementShortNameAttribute;
            return attrib != null ? attrib.ShortName : string.Empty;
        }

        public EnumElementShortNameAttribute(string shortName)
            : base(shortName)
        {
        }

        public string ShortName
        {
            get { return m_strID; }
        }
    }
}
