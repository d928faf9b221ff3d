/*
 * Builds literal fragments for concatenated SQL: Text doubles single quotes, and Number passes
 * parsable decimals through trimmed while wrapping anything else in a CAST that the database must
 * convert.
 */
using System;
using System.Globalization;

namespace eshop
{
	internal static class SqlValue
	{
		//转义字符串值中的单引号
		public static string Text(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		//数值原样返回，否则作为无法转换的文本交给数据库
		public static string Number(string value)
		{
			decimal parsed;
			if (value!=null && decimal.TryParse(value,
				NumberStyles.AllowLeadingWhite|NumberStyles.AllowTrailingWhite|NumberStyles.AllowLeadingSign|NumberStyles.AllowDecimalPoint,
				CultureInfo.InvariantCulture,out parsed))
				return value.Trim();
			// For example, " 12.5 " parses and returns "12.5", while "12abc" fails and becomes
			// CAST('12abc' AS decimal(18,4)).
			return "CAST('"+Text(value)+"' AS decimal(18,4))";
		}
	}
}
