/*
 * Maps enum members to display text and back. A member's DescriptionAttribute text is used when
 * present, and its name otherwise. The lookups use reflection on the enum's fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace M4
{
    public class EnumHelper
    {
        /// <summary>
        /// Returns one entry per name, in the order Enum.GetNames gives for the enum type passed.
        /// </summary>
        public static List<string> GetEnumSources(Type type)
        {
            List<string> resultList = new List<string>();

            foreach (var name in Enum.GetNames(type))
            {
                // When a field has several DescriptionAttributes, only the first is used.
                DescriptionAttribute[] roleArray =
                    (DescriptionAttribute[])type.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute),
                                                                                    false);
                if (roleArray.Length > 0)
                    resultList.Add(roleArray[0].Description);
                else
                    resultList.Add(name);
            }

            return resultList;
        }

        public static string GetEnumTextByValue(object value)
        {
            string result = String.Empty;

            // value must be a single defined member, because its ToString() is used as a field
            // name; a name with no matching field, such as a combined flags value, makes GetField
            // return null.
            var type = value.GetType();
            DescriptionAttribute[] roleArray =
                (DescriptionAttribute[])type.GetField(value.ToString()).GetCustomAttributes(
                    typeof(DescriptionAttribute),
                    false);
            if (roleArray.Length > 0)
                result = roleArray[0].Description;
            else
                result = value.ToString();

            return result;
        }

        /// <summary>
        /// Matching is exact and case-sensitive against the description, or against the name when
        /// there is none; the first member that matches wins.
        /// </summary>
        public static TEnum GetEnumValueByText<TEnum>(string text)
        {
            // With no match the result stays default(TEnum), which is the zero value for an enum.
            TEnum result = default(TEnum);
            Type type = typeof(TEnum);
            Array enumValues = Enum.GetValues(type);
            foreach (var item in enumValues)
            {
                var valueString = item.ToString();
                var foundedText = String.Empty;

                DescriptionAttribute[] roleArray =
                    (DescriptionAttribute[])type.GetField(valueString).GetCustomAttributes(typeof(DescriptionAttribute),
                                                                                           false);
                if (roleArray.Length > 0)
                    foundedText = roleArray[0].Description;
                else
                    foundedText = valueString;

                if (foundedText == text)
                {
                    result = (TEnum)item;
                    break;
                }
            }

            return result;
        }
    }
}
