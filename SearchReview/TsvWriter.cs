#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanraren;
using Lanraren.Utils;

namespace SearchReview
{
	/// <summary>
	/// Writes one header row of property names, then one row per item; only properties marked with
	/// TsvAttribute become columns.
	/// </summary>
	public class TsvWriter<T> where T:new()
	{
		/// <summary>
		/// It works for singel-line strings
		/// </summary>
		private const char Separator = '\t';

		public void Write(List<T> items, Stream stream, bool includeCachedValues=true)
		{
			var properties = typeof(T).GetProperties().Where(prop =>
			{
				var p = prop.GetCustomAttribute<TsvAttribute>();
				if (p == null)
					return false;

				if (includeCachedValues)
					return true;

				// With includeCachedValues false, properties whose attribute has IsCached set are
				// left out of both header and rows.
				return !p.IsCached;
			}).ToArray();

			var getters = properties.Select(FastInvoke.BuildUntypedGetter<T>).ToArray();
			// The final true leaves the caller's stream open after the writer is disposed; the
			// buffer is 4 MiB (1024*1024*4 bytes).
			using (var writer = new StreamWriter(stream, Encoding.UTF8, 1024*1024*4, true))
			using (new StorageCulture())
			{
				writer.WriteLine(GetHeaderLine(properties));
				foreach (var item in items)
				{
					writer.WriteLine(GetBodyLine(getters, item));
				}
			}
		}

		private string GetHeaderLine(IEnumerable<System.Reflection.PropertyInfo> properties)
		{
			// Header columns follow the same property order as the getters, so names line up with
			// row values.
			var header = string.Join($"{Separator}", properties.Select(p => p.Name));
			return header;
		}

		private string GetBodyLine(Func<T, object>[] properties, T item)
		{
			var bodyLine = string.Join($"{Separator}", properties.Select(f =>
			{
				return GetTsvString(f, item);
			}));
			return bodyLine;
		}

		private string GetTsvString(Func<T, object> func, T item)
		{
			var value = func(item);


			switch(value)
			{
				case bool b: return b.ToShortText();
				case DateTime date: return date.ToNumbers();
				case double val: return $"{val}";
				// Strings go through NoBreakNoTab so an embedded line break or tab cannot split a
				// row or shift columns.
				case string s: return s?.NoBreakNoTab() ?? "";
				default:
					// We have been using invariant culture in most UI text writing code to ensure no format info. See https://docs.microsoft.com/en-us/dotnet/standard/base-types/best-practices-strings
					//For now, we assume TSV and CSV have the same rules, because string format is invariant.

					return $"{value}";

			}
		}


		public void WriteToFile(List<T> items, string fileName)
		{
			using (var fs = File.Create(fileName))
			{
				// An empty list, or one whose first item is null, leaves a created but empty file
				// with no header line.
				if (items.FirstOrDefault() == null)
					return;

				var writer = new TsvWriter<T>();
				writer.Write(items, fs, true);
			}

		}

	}
}
