/*
 * Static string helpers in three groups: formatting numbers and splitting paths, trimming signed
 * integers and enclosing brackets from formula text, and cleaning HTML fragments. The path helpers
 * treat both backslash and slash as separators. TrimGeneralParentheses calls
 * FindMatchingGeneralParenthesis to confirm that a leading bracket closes at the last character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Util
{
	public class StringUtilities
	{
		#region IO related utilities
		/// <summary>
		/// Adds thousands separators by peeling off billions, millions and thousands in turn; once
		/// a group has been written, every later group is zero-padded to three digits. For 1234567
		/// this gives "1,234,567", and for 1005 it gives "1,005". A negative input is formatted by
		/// its magnitude and then prefixed with "-".
		/// </summary>
		public static string FormatLargeNumber(int i)
		{
			int ii = i >= 0 ? i : -i;
			string ret = "";
			for (int power = 3; power >= 1; power--)
			{
				int baseNumber = 1;
				for (int p = 0; p < power; p++)
					baseNumber *= 1000;
				if (ii >= baseNumber || ret != string.Empty)
				{
					string format = ret == string.Empty ? "" : "d3";
					ret += (ii / baseNumber).ToString(format) + ",";
					ii = ii % baseNumber;
				}
			}
			string format1 = ret == string.Empty ? "" : "d3";
			ret += ii.ToString(format1);
			if (i < 0) return "-" + ret;
			return ret;
		}

		/// <summary>
		/// Takes the text after the last separator and cuts it at its last dot; a dot at position
		/// 0, as in ".cfg", is not treated as an extension, so that name is returned whole.
		/// </summary>
		public static string ExtractExtensionlessFileName(string fullPath)
		{
			string[] strs = fullPath.Split(new char[] { '\\', '/' });
			string fileName = strs[strs.Length - 1];
			int dotIndex = fileName.LastIndexOf('.');
			if (dotIndex > 0) return fileName.Substring(0, dotIndex);
			return fileName;
		}
		/// <summary>
		/// extract "abc.txt" from "D:\abc.txt" or "/dir/abc.txt"
		/// </summary>
		public static string ExtractFileName(string fullFilePath)
		{
			char[] delimiters = new char[] { '\\', '/' };
			// LastIndexOfAny returns -1 when there is no separator, so the whole string is
			// returned.
			int index = fullFilePath.LastIndexOfAny(delimiters);
			return fullFilePath.Substring(index + 1);
		}
		/// <summary>
		/// extract "D:" from "D:\abc.txt" or "/dir" from "/dir/abc.txt"
		/// </summary>
		public static string ExtractFolder(string fullFilePath)
		{
			char[] delimiters = new char[] { '\\', '/' };
			int index = fullFilePath.LastIndexOfAny(delimiters);
			return fullFilePath.Substring(0, index);
		}
		public static string ExtractFileExtension(string fileName)
		{
			// With no dot, LastIndexOf returns -1 and the whole name comes back.
			int lastIndex = fileName.LastIndexOf('.');
			return fileName.Substring(lastIndex + 1);
		}

		#endregion

		#region formula parsing utilitis
		/// <summary>
		/// Removes a leading integer, optionally signed, and returns the rest: "+2Na" gives "Na",
		/// while "-H" keeps its sign because no digit follows it. Input made only of digits gives
		/// an empty string.
		/// </summary>
		public static string TrimLeadingInteger(string input)
		{
			// An empty char array makes TrimStart remove leading white space.
			string remainder = input.TrimStart(new char[] { });
			if (remainder.Length == 0)
				return remainder;

			if (remainder[0] == '+' || remainder[0] == '-')
			{
				if (remainder.Length == 1 || !char.IsDigit(remainder, 1))
				{
					return remainder;
				}
				remainder = remainder.Substring(1);
			}
			if (!char.IsDigit(remainder, 0))
			{
				return remainder;
			}
			int remainderLength = remainder.Length;
			int firstNonDigitIndex = remainderLength;
			for (int i = 1; i < remainderLength; i++)
			{
				if (!char.IsDigit(remainder, i))
				{
					firstNonDigitIndex = i;
					break;
				}
			}
			if (firstNonDigitIndex == remainderLength)
			{
				return string.Empty;
			}
			return remainder.Substring(firstNonDigitIndex);
		}
		/// <summary>
		/// Strips trailing digits and then any '+' or '-' left at the end: "M+2" gives "M". "H2O"
		/// is returned unchanged because it does not end in a digit, and all-digit input gives an
		/// empty string.
		/// </summary>
		public static string TrimTrailingInteger(string input)
		{
			string remainder = input.TrimEnd(new char[] { });
			if (remainder.Length == 0)
				return remainder;
			if (!char.IsDigit(remainder, remainder.Length - 1))
			{
				return remainder;
			}
			int remainderLength = remainder.Length;
			int lastNonDigitIndex = -1;
			for (int i = remainderLength - 2; i >= 0; i--)
			{
				if (!char.IsDigit(remainder, i))
				{
					lastNonDigitIndex = i;
					break;
				}
			}
			if (lastNonDigitIndex < 0)
			{
				return string.Empty;
			}
			remainder = remainder.Substring(0, lastNonDigitIndex + 1);
			return remainder.TrimEnd(new char[] { '-', '+' });
		}
		/// <summary>
		/// Strips one pair of brackets only when the bracket at the start closes at the very end:
		/// "[M+H]" gives "M+H", but "(CH3)2" throws because its match is at index 4. An unmatched
		/// bracket (-1) throws as well.
		/// </summary>
		public static string TrimGeneralParentheses(string input)
		{
			string remainder = input.Trim();
			if (remainder.Length == 0) return remainder;
			char ch0 = remainder[0];
			switch (ch0)
			{
				case '(':
				case '[':
				case '{':
					int rightParenthesis = FindMatchingGeneralParenthesis(remainder, 0);
					if (rightParenthesis != remainder.Length - 1)
						throw new Exception("parentheses not in pair");
					return remainder.Substring(1, remainder.Length - 2);
				default:
					return remainder;
			}
		}
		/// <summary>
		/// given a parenthesis position in a string, find it's matching peer in 
		/// the string
		/// </summary>
		/// <param name="data"> the string containing parenthesis</param>
		/// <param name="parenthesis1Pos">position of the first parenthesis</param>
		/// <returns>position of matching parenthesis if present, 
		/// otherwise -1</returns>
		public static int FindMatchingGeneralParenthesis(string data, int parenthesis1Pos)
		{
			char bracket1 = data[parenthesis1Pos];
			bool searchToward = false;
			char bracket2 = '\0';
			switch (bracket1)
			{
				case '(':
					searchToward = true;
					bracket2 = ')';
					break;
				case '[':
					searchToward = true;
					bracket2 = ']';
					break;
				case '{':
					searchToward = true;
					bracket2 = '}';
					break;
				case ')':
					searchToward = false;
					bracket2 = '(';
					break;
				case ']':
					searchToward = false;
					bracket2 = '[';
					break;
				case '}':
					searchToward = false;
					bracket2 = '{';
					break;
				default:
					// Any character other than the six brackets throws.
					throw new Exception();
			}
			int result = -1;
			// Only brackets of the same kind as the starting one are counted; other kinds are
			// ignored. Opening brackets search forward and closing ones backward.
			int parenthesisBalance = 0;
			int len = data.Length;
			if (searchToward)
			{
				for (int j = parenthesis1Pos + 1; j < len; j++)
				{
					char c = data[j];
					// The match test comes before the balance update, so a closing bracket at
					// depth zero ends the search before it is counted. For "(a(b)c)" from index 0,
					// the inner pair raises the depth and lowers it again, and the result is 6.
					if (c == bracket2 && parenthesisBalance == 0)
					{
						result = j;
						break;
					}
					if (c == bracket1)
						parenthesisBalance++;
					if (c == bracket2)
						parenthesisBalance--;
				}
			}
			else
			{
				for (int j = parenthesis1Pos - 1; j >= 0; j--)
				{
					char c = data[j];
					if (c == bracket2 && parenthesisBalance == 0)
					{
						result = j;
						break;
					}
					if (c == bracket1)
						parenthesisBalance++;
					if (c == bracket2)
						parenthesisBalance--;
				}
			}
			return result;
		}
		#endregion

		#region fragment utility
		/// <summary>
		/// Decodes HTML entities, deletes &lt;WBR&gt; tags, and removes the first
		/// &lt;sup&gt;…&lt;/sup&gt; span together with its contents; later spans are left in place.
		/// </summary>
		static public string ReplaceHtmlCharacters(string text)
		{
			text = WebUtility.HtmlDecode(text);
			text = text.Replace("<WBR>", "");
			int supIndex = text.IndexOf("<sup>");
			if (supIndex > 0)
			{
				// The +5 skips past "<sup>" and the +6 below skips past "</sup>".
				int sup2Index = text.IndexOf("</sup>", supIndex + 5);
				if (sup2Index > 0)
				{
					string s0 = text.Remove(supIndex);
					string s2 = text.Substring(sup2Index + 6);
					text = s0 + s2;
				}
			}
			return text;
		}
		#endregion
	}
}
