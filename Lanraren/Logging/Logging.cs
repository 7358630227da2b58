/*
 * Keeps the newest 2500 log entries in a shared static ring buffer. Severity helpers tag each
 * entry with the calling member's name and add it to the buffer. Error, Critical and Exception
 * also raise HasNewError, and Warning raises HasNewWarning.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanraren.Logging
{
	public class Logging
	{
		public static int Length = 2500;

		/// <summary>
		/// Slot that the next entry overwrites; after the buffer wraps, it also points at the
		/// oldest entry.
		/// </summary>
		public static int Index = 0;

		/// <summary>
		/// Sized once from Length when the class initialises.
		/// </summary>
		public static readonly Log[] Items = new Log[Length];

		public static bool HasNewError = false;

		public static bool HasNewWarning = false;

		public static void Debug(string message, [CallerMemberName] string caller = null)
		{
			Add(Severity.Debug, caller, message);
		}

		public static void Info(string message, [CallerMemberName] string caller = null)
		{
			Add(Severity.Info, caller, message);
		}

		public static void Warning(string message, [CallerMemberName] string caller = null)
		{
			// HasNewWarning is set here only, HasNewError by Error, Critical and Exception;
			// nothing here clears them.
			Add(Severity.Warning, caller, message);

			HasNewWarning = true;
		}

		public static void Error(string message, [CallerMemberName] string caller = null)
		{
			Add(Severity.Error, caller, message);

			HasNewError = true;
		}

		public static void Critical(string message, [CallerMemberName] string caller = null)
		{
			Add(Severity.Critical, caller, message);

			HasNewError = true;
		}

		private static void Add(Severity severity, string method, string message)
		{
			lock (Items)
			{
				// Post-increment claims the slot and then advances. With Index 2499, the entry
				// goes to slot 2499 and Index wraps to 0. The lock keeps concurrent callers from
				// claiming the same slot.
				var index = Index++;
				if (Index >= Length)
					Index = 0;

				Items[index] = new Log(severity, method, message);
			}
		}

		public static void Exception(Exception e, [CallerMemberName] string caller = null)
		{
			// Reports the innermost cause when there is one wrapped exception; only one level is
			// unwrapped.
			var innerException = e.InnerException ?? e;
			// Passing true reads file and line data, which appears only when symbol files are
			// present. Otherwise the file name comes out null and the line and column come out as
			// zero.
			var stackFrame = new StackTrace(innerException, true).GetFrame(0);
			var message = string.Format("{0}, method:{1} file:{2} line:{3} char:{4}", innerException.Message, stackFrame.GetMethod(), Path.GetFileNameWithoutExtension(stackFrame.GetFileName()), stackFrame.GetFileLineNumber(), stackFrame.GetFileColumnNumber());
			Add(Severity.Error, caller, message);

			HasNewError = true;
		}
	}
}
