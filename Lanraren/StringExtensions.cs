using System;

namespace Lanraren
{
	public static class StringExtensions
	{
		public static string NoBreakNoTab(this string text)
		{
			return String.IsNullOrWhiteSpace(text)
				? null
				: text.Replace("\t", " ").Replace(Environment.NewLine, " ").Replace("\n", " ").Replace("\r", " ").Trim();
		}
	}
}
