/*
 * An immutable log entry stamped with local time; creating one also makes the logging control,
 * once it has a window handle, repaint.
 */
using System;

namespace Lanraren.Logging
{
	public class Log
	{
		public Log(Severity severity, string method, string message)
		{
			Time = DateTime.Now;
			Severity = severity;
			Method = method;
			Message = message;

			// Without a created handle, Invoke cannot marshal to the UI thread, so the repaint is
			// skipped.
			if (LoggingControl.Instance == null || !LoggingControl.Instance.IsHandleCreated)
				return;

			LoggingControl.Instance?.Invoke(new Action(() =>
			{
				LoggingControl.Instance.Invalidate(true);
			}));
		}

		public DateTime Time { get; }

		public Severity Severity { get; }

		public string Method { get; }

		public string Message { get; }
	}
}
