/*
 * Writes each message to System.Diagnostics.Trace with the level, exception message, location and
 * parameter on extra lines. It has no level threshold, so everything passing Logger's checks is
 * traced.
 */
using System;
using System.Diagnostics;
using Zaltetor.Framework.Logging.Base;

namespace Zaltetor.Framework.Logging
{
	public class TraceLogger : Logger
	{
		public TraceLogger()
		{
		}

		protected override void LogMessageImplementation(LogLevel logLevel, object parameter, string location, string message, Exception exception)
		{
			// A null message concatenates as empty, so an exception-only entry starts with
			// "\nLogLevel=Error".
			message += "\nLogLevel=" + logLevel.ToString();

			if (exception != null)
				message += "\nException=" + exception.Message;

			if (String.IsNullOrEmpty(location) == false)
				message += "\nLocation=" + location;

			if (parameter != null)
				message += "\nParameter=" + parameter.ToString();

			// Failures from trace listeners are swallowed so logging never throws to the caller.
			try
			{
				Trace.WriteLine(message);
			}
			catch
			{
			}
		}
	}
}
