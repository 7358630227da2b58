/*
 * Holds spectra as integer-positioned points whose intensities are scaled to 0–1000 against a
 * stored peak height, and converts them to and from a space-separated Base64 text form.
 * SpectrumPoints builds its points through Normalize1000 and restores absolute intensities through
 * DataPoints, which the merge operations use before normalizing again. TsvReader turns a
 * tab-separated table with a header row into objects of T, setting each property marked with
 * TsvAttribute whose name matches a column. Its parsers use DateTimeExtensions for the compact
 * date form and BoolExtensions for the single-letter flag form.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using Lanraren;
using Lanraren.Logging;
using MoreLinq;
using Lanraren.Extensions;

namespace SearchReview
{
	public class SpectrumPoints : ICloneable
	{
		private const int Normalize = 1000;
		/// <summary>
		/// Each Y is the intensity as a fraction of Height times 1000, so a point at half the peak
		/// stores 500.
		/// </summary>
		public ShortPoint[] NormPoints;

		public double Height;

		public SpectrumPoints()
		{
		}

		public SpectrumPoints(double[] xs, float[] ys, int maxLength)
		{
			// Null or empty x values leave NormPoints null and Height zero, which HasData reports
			// as no data.
			if (xs == null || xs.Length < 1) return;

			Height = ys.Max();
			Normalize1000(xs, ys, out NormPoints, maxLength);
		}

		public SpectrumPoints(string ushortB64X, string ushortB64Y)
		{
			var bx = Base64Converter.Base64ToUShortArray(ushortB64X);
			var by = Base64Converter.Base64ToUShortArray(ushortB64Y);

			NormPoints = bx.Zip(by, (x, y) => new ShortPoint(x, y)).ToArray();
		}

		public SpectrumPoints(double[] xs, double[] ys, int maxLength)
		{
			Height = ys.Length == 0 ? 0 : ys.Max();
			Normalize1000(xs, Array.ConvertAll(ys, d => (float)d), out NormPoints, maxLength);
		}

		public SpectrumPoints(string base64)
		{
			// Parsed through the Base64 setter, so the string must have the segments it expects.
			Base64 = base64;
		}

		public static SpectrumPoints CreateSpectrumPoints(string base64)
		{
			return !String.IsNullOrWhiteSpace(base64) ? new SpectrumPoints(base64) : null;
		}

		/// <summary>
		/// Recomputed on every access; Y 500 with Height 80 gives 40.
		/// </summary>
		public DataPoint[] DataPoints => NormPoints.Select(p => new DataPoint(p.X, p.Y * Height / Normalize)).ToArray();


		public string AsText() => string.Join(" ", NormPoints.Select(p => $"{p.X:0.0}:{p.Y:0}"));

		/// <summary>
		/// The text form is three space-separated Base64 segments: a one-element double array with
		/// Height, then the X values and the Y values as ushort arrays.
		/// </summary>
		public string Base64
		{
			get
			{
				return Base64Converter.ToBase64(new[] { Height }) + " " +
					   Base64Converter.ToBase64(NormPoints?.Select(p => p.X).ToArray()) + " " +
					   Base64Converter.ToBase64(NormPoints?.Select(p => p.Y).ToArray());
			}
			set
			{
				// A blank value clears the points but leaves Height unchanged.
				if (String.IsNullOrWhiteSpace(value))
				{
					NormPoints = null;
					return;
				}

				var s = value.Split(' ');
				Height = Base64Converter.Base64ToDoubleArray(s[0]).FirstOrDefault();
				NormPoints = s.Length < 2
					? null
					: Base64Converter.Base64ToUShortArray(s[1]).Zip(Base64Converter.Base64ToUShortArray(s[2]), (x, y) => new ShortPoint(x, y)).ToArray();
			}
		}

		private void Normalize1000(double[] dxs, float[] fys, out ShortPoint[] normPoints, int maxLength)
		{
			var max = fys.Length == 0 ? 0 : fys.Max();
			// A near-zero peak is replaced by float.MaxValue, so every scaled Y truncates to 0 and
			// the filter below drops all points instead of dividing by almost nothing.
			if (Math.Abs(max) < 0.01) max = float.MaxValue;
			// X is truncated after adding 0.2, so 100.8 becomes 101 but 100.7 becomes 100; Y 250
			// of a 500 peak gives 500. Points sharing an X keep their highest Y, the maxLength
			// tallest survive and the result is re-sorted by X.
			normPoints = dxs.Zip(fys, (x, y) => new { x=(ushort)(x+0.5-0.3), y=(ushort)(Normalize * y / max) })
			                .Where(s =>  s.y>0)
							.GroupBy(s => s.x)
							.Select(g => new ShortPoint(g.Key, g.Max(p => p.y))).OrderByDescending(p=>p.Y).Take(maxLength).OrderBy(p=>p.X) 
							.ToArray();
		}

		public SpectrumPoints Average(SpectrumPoints s)
		{
			// Both spectra are turned back into absolute intensities so spectra of different
			// heights combine correctly.
			var p1 = NormPoints.Select(p => new { x = p.X, y = Height * p.Y / Normalize });
			var p2 = s.NormPoints.Select(p => new { x = p.X, y = s.Height * p.Y / Normalize });
			// Both point sets are concatenated, so every point at one x is summed before halving.
			var avg = p1.Concat(p2)
				.GroupBy(p => p.x)
				.Select(g => new { key = g.Key, y = g.Sum(p => p.y) / 2 }).ToArray();
			// The largest averaged value becomes the new Height and every point is rescaled
			// against it, so the tallest point stores 1000.
			var maxY = avg.Max(p => p.y);
			return new SpectrumPoints { Height = maxY, NormPoints = avg.Select(p => new { x = p.key, y = p.y * Normalize / maxY }).Where(p => p.y > 0).Select(p => new ShortPoint(p.x, (ushort)p.y)).ToArray() };
		}

		public static SpectrumPoints Subtract(SpectrumPoints s1, SpectrumPoints s2)
		{
			var p1 = s1.NormPoints.Select(p => new { x = p.X, y = s1.Height * p.Y / Normalize });
			// Negating the second spectrum lets the grouped sum below compute s1 minus s2 per X.
			var p2 = s2.NormPoints.Select(p => new { x = p.X, y = -s2.Height * p.Y / Normalize });
			// The difference is clamped at 0 and zero points are then dropped; s1 Height 200 with
			// Y 500 gives 100, s2 Height 100 with Y 400 gives -40, leaving 60.
			var subtract = p1.Union(p2)
				.GroupBy(p => p.x)
				.Select(g => new { key = g.Key, y = Math.Max(g.Sum(p => p.y),0) }).OrderBy(g=>g.key).ToArray();
			var maxY = subtract.Max(p => p.y);
			return new SpectrumPoints {Height = maxY, NormPoints = subtract.Select(p => new { x = p.key, y = p.y * Normalize / maxY }).Where(p => p.y > 0).Select(p => new ShortPoint(p.x, (ushort)p.y)).ToArray() };
		}

		public object Clone()
		{
			// A null point array stays null in the copy; otherwise the copy gets its own array.
			return new SpectrumPoints { NormPoints = (ShortPoint[])NormPoints?.Clone(), Height = Height };
		}
		public bool HasData()
		{
			return NormPoints?.Any() == true;
		}


		public static SpectrumPoints Sum(SpectrumPoints[] points, int maxLength)
		{
			// Absolute intensities at identical X are added, and the constructor then renormalizes
			// and trims the result to maxLength points.
			var sp = points
				.SelectMany(p => p.DataPoints.Select(i => new { x = i.X, y = i.Y }))
				.GroupBy(p => p.x)
				.Select(g => new { x = g.Key, y = g.Sum(p => p.y) })
				.OrderBy(p => p.x)
				.ToArray();

			return new SpectrumPoints(sp.Select(p => p.x).ToArray(), sp.Select(p => p.y).ToArray(), maxLength);
		}

		public static SpectrumPoints Average(SpectrumPoints[] points, int maxLength)
		{
			// Unlike the instance Average, which halves a point found in only one of two spectra,
			// this averages each X only over the spectra that contain it.
			var sp = points
				.SelectMany(p => p.DataPoints.Select(i => new { x = i.X, y = i.Y }))
				.GroupBy(p => p.x)
				.Select(g => new { x = g.Key, y = g.Average(p => p.y) })
				.OrderBy(p => p.x)
				.ToArray();

			return new SpectrumPoints(sp.Select(p => p.x).ToArray(), sp.Select(p => p.y).ToArray(), maxLength);
		}
	}

	// Helper class to convert .NET DateTime to format yyyyMMddHHmmss
	public static class DateTimeExtensions
	{
		/// <summary>
		/// TryParse below accepts only this exact fourteen-digit pattern, in the invariant culture.
		/// </summary>
		public const string DateTimeFormatOnlyNumbers = "yyyyMMddHHmmss";
		public const string GeneralFormat = "yyyy-MM-dd HH:mm:ss";

		public static string ToNumbers(this DateTime? value)
		{
			return value?.ToString(DateTimeFormatOnlyNumbers);
		}

		public static string ToNumbers(this DateTime value)
		{
			return value.ToString(DateTimeFormatOnlyNumbers);
		}

		public static bool TryParse(string value, out DateTime result)
		{
			return DateTime.TryParseExact(value, DateTimeFormatOnlyNumbers, CultureInfo.InvariantCulture, DateTimeStyles.None,
				out result);
		}
	}

	public static class BoolExtensions
	{
		public static string ToShortText(this bool value)
		{
			return value ? "T" : "F";
		}

		public static bool FromShortText(string value, bool def = false)
		{
			// Matching is case-sensitive, so only exactly "T" is true and "t" or "True" give
			// false; a blank value returns def.
			return !string.IsNullOrWhiteSpace(value) ? value.Equals("T") : def;
		}

	}

	/// <summary>
	/// TsvReader checks only for this attribute's presence and matches columns by property name; it
	/// does not read these properties.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class TsvAttribute : Attribute
	{
		public string Name { get; }
		public string ParentName { get; }
		public string BatchBag { get; }
		public string ParentBag { get; }
		public string PropertyEnum { get; }
		public bool IsCached { get; }

		public TsvAttribute(string name = null, string parentName = null, string batchBag = null, string parentBag = null, string propertyEnum = null, bool isCached = false)
		{
			Name = name;
			ParentName = parentName;
			BatchBag = batchBag;
			ParentBag = parentBag;
			PropertyEnum = propertyEnum;
			IsCached = isCached;
		}
	}

	public class TsvReader<T> where T : new()
	{
		private const char Separator = '\t';
		/// <summary>
		/// Built once per reader and keyed by property name; header text must match exactly, since
		/// the dictionary compares case-sensitively.
		/// </summary>
		private readonly Dictionary<string, Action<T, string>> _actions;

		public TsvReader()
		{
			_actions = CreateAssignmentActions();
		}

		public T[] Read(Stream stream)
		{
			var result = new List<T>();
			var lineCount = 0;
			using (var sr = new StreamReader(stream, Encoding.UTF8, true, 1024 * 1024 * 4 /*4MB Buffer*/))
			{
				// Reading Length needs a stream that supports seeking.
				if (stream.Length == 0)
				{
					Logging.Debug($"Found empty table {typeof(T).Name} in batch file", nameof(Read));
					return new T[0];
				}

				// Numbers parse in the invariant culture; setters run in the user's culture, in
				// which a comment's amount was typed.
				{
					// First line contains headers
					var header = sr.ReadLine();
					if (string.IsNullOrWhiteSpace(header)) throw new Exception($"Corrupt BatchData (Table: {typeof(T).Name}): Missing Header");

					var headers = header.Split(Separator);
					// Columns without a matching property get a null action and are skipped for
					// every row.
					var actions = headers.Select(h => _actions.TryGetValue(h, out var a) ? a : null).ToArray();

					while (!sr.EndOfStream)
					{
						lineCount++;
						var line = sr.ReadLine();
						// A blank data line aborts the whole read; lineCount is the 1-based data
						// line after the header.
						if (string.IsNullOrWhiteSpace(line)) throw new Exception($"Corrupt BatchData (Type: {typeof(T).Name}, lines {lineCount})");

						var values = line.Split(Separator);
						// Rows with fewer fields than headers are dropped; extra trailing fields
						// are ignored because only one action per header is applied.
						if (values.Length >= headers.Length)
						{
							var item = ReadLine(actions, values);
							result.Add(item);
						}
					}
				}
			}

			return result.ToArray();
		}

		private T ReadLine(Action<T, string>[] actions, string[] values)
		{
			var item = new T();
			// Action i gets field i; the length check in Read keeps values[i] in range.
			actions.ForEach((a, i) => a?.Invoke(item, values[i]));
			return item;
		}

		private Dictionary<string, Action<T, string>> CreateAssignmentActions()
		{
			// Gets all properties that have the TsvAttribute
			var props = typeof(T).GetProperties().Where(prop => prop.CustomAttributes.Any(attr => attr.AttributeType == typeof(TsvAttribute)));

			var actions = new Dictionary<string, Action<T, string>>();
			foreach (var prop in props)
			{
				var name = prop.Name;
				var action = AssignmentActionForProp(prop);
				actions.Add(name, action);
			}
			return actions;
		}

		private Action<T, string> AssignmentActionForProp(PropertyInfo prop)
		{
			var type = prop.PropertyType;
			try
			{
				// Both lookups run when the reader is constructed, so an unsupported property type
				// or a missing setter makes the constructor throw, naming the type and property.
				var parseFunction = GetParseFunction(type);
				var assignAction = GetAssignAction(type, prop);
				return (item, value) =>
				{
					assignAction.Invoke(item, parseFunction.Invoke(value));
				};

			}
			catch (Exception e)
			{
				throw new Exception("Error in " + typeof(T).Name + " prop " + prop.Name + ", " + e.Message);
			}
		}

		private Func<string, object> GetParseFunction(Type type)
		{
			Func<string, object> parseFunction;
			if (type == typeof(string))
			{
				parseFunction = value => value;
			}
			else if (type == typeof(int))
			{
				// Unparsable or empty integers become 0 rather than failing the row.
				parseFunction = value => int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var resp) ? resp : 0;
			}
			else if (type == typeof(long))
			{
				parseFunction = value => long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var resp) ? resp : 0;
			}
			else if (type == typeof(double))
			{
				// Thousands separators are allowed, so "1,234.5" reads as 1234.5; unparsable text
				// gives 0.
				parseFunction = value => double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var resp) ? resp : 0;
			}
			else if (type == typeof(DateTime))
			{
				parseFunction = delegate (string value) { return DateTimeExtensions.TryParse(value, out var resp) ? resp : default(DateTime); };
			}
			else if (type == typeof(bool))
			{
				parseFunction = value => BoolExtensions.FromShortText(value, false);
			}
			else if (type.IsEnumType())
			{
				// Enum.Parse throws on a value that names no member, and this happens during Read,
				// outside the wrapping in AssignmentActionForProp.
				parseFunction = value => Enum.Parse(type, value);
			}
			else
			{
				throw new Exception("Unknown type " + type.FullName);
			}

			return parseFunction;
		}

		private Action<T, object> GetAssignAction(Type type, PropertyInfo prop)
		{
			if (prop.SetMethod == null)
			{
				throw new Exception("No setter for property " + prop.Name);
			}
			return (item, value) =>
			{
				prop.SetValue(item, value);
			};
		}

		/// <summary>
		/// Opens a file (lock it for this time) and reads it as BatchData tsv format
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public T[] ReadFromFile(string fileName)
		{
			// The lock is a static field of a generic class, so reads of the same T are serialized
			// while different T use separate locks.
			lock (_lockObj)
			{
				if (!File.Exists(fileName)) return new T[0];
				// FileShare.ReadWrite lets other handles keep the file open for writing while it
				// is read.
				using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// A fresh reader is created, rebuilding the reflection mappings on each call
					// instead of using this instance's.
					var reader = new TsvReader<T>();
					return reader.Read(fs);
				}
			}
		}

		private static readonly object _lockObj = new object();
	}
}
