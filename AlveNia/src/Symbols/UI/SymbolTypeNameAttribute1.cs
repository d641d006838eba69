/*
 * Defines an attribute carrying a display name and helpers that read a display name off an enum
 * value. Each helper finds the enum field named by value.ToString() via reflection and returns the
 * attribute's text, or an empty string when the field has no such attribute.
 */
using System;
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Symbols.UI
{
    public class SymbolTypeNameAttribute1 : Attribute
    {
        public string DisplayName;



        public SymbolTypeNameAttribute1(string displayName)
        {
            DisplayName = displayName;
        }
    }

    public class EnumTools
    {
        public static string GetName(object value)
        {
            Type type = value.GetType();
            // Works for a value whose ToString is exactly one field name, e.g. Color.Red gives
            // field "Red".
            System.Reflection.MemberInfo memberInfo = type.GetField(value.ToString());
            EnumElementNameAttribute attr = (EnumElementNameAttribute)
                                         Attribute.GetCustomAttribute(memberInfo, typeof(EnumElementNameAttribute));
            return attr != null ? attr.Name : string.Empty;
        }
        public static string GetName1(object value)
        {
            Type type = value.GetType();
            System.Reflection.MemberInfo memberInfo = type.GetField(value.ToString());
            SymbolTypeNameAttribute1 attr = (SymbolTypeNameAttribute1)
                                         Attribute.GetCustomAttribute(memberInfo, typeof(SymbolTypeNameAttribute1));
            // Same lookup as GetName, but reads SymbolTypeNameAttribute1 and returns its
            // DisplayName.
            return attr != null ? attr.DisplayName : string.Empty;
        } 
    }
}
