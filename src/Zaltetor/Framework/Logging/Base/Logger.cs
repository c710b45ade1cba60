/*
 * Every LogMessage overload fills any missing parameter, location or exception with null and
 * funnels into the five-argument version. That version checks the input before handing off to the
 * subclass's LogMessageImplementation. Subclasses therefore never receive LogLevel.None, or an
 * empty message with no exception.
 */
using System;

namespace Zaltetor.Framework.Logging.Base
{
	public abstract class Logger
	{
		public void LogMessage(LogLevel logLevel, string message)
		{
			LogMessage(logLevel, null, null, message, null);
		}

		public void LogMessage(LogLevel logLevel, string message, Exception exception)
		{
			LogMessage(logLevel, null, null, message, exception);
		}

		public void LogMessage(LogLevel logLevel, object parameter, string message)
		{
			LogMessage(logLevel, parameter, null, message, null);
		}

		public void LogMessage(LogLevel logLevel, object parameter, string message, Exception exception)
		{
			LogMessage(logLevel, parameter, null, message, exception);
		}
		
		/// <summary>
		/// With a string second argument, C# prefers this overload over the object-parameter one,
		/// so (level, "A:B", "text") treats "A:B" as the location, not the parameter.
		/// </summary>
		public void LogMessage(LogLevel logLevel, string location, string message)
		{
			LogMessage(logLevel, null, location, message, null);
		}

		public void LogMessage(LogLevel logLevel, string location, string message, Exception exception)
		{
			LogMessage(logLevel, null, location, message, exception);
		}

		public void LogMessage(LogLevel logLevel, object parameter, string location, string message)
		{
			LogMessage(logLevel, parameter, location, message, null);
		}

		public void LogMessage(LogLevel logLevel, object parameter, string location, string message, Exception exception)
		{
			// An empty message is accepted when an exception is supplied; only the combination of
			// both missing is rejected.
			if (String.IsNullOrEmpty(message) && exception == null)
				throw new ArgumentNullException("Message or Exception");
			if (logLevel == LogLevel.None)
				throw new ArgumentException("A message being logged should never have a LogLevel of 'None'.");
			LogMessageImplementation(logLevel, parameter, location, message, exception);
		}


		/// <summary>
		/// Receives validated arguments only; implementations decide filtering, formatting and
		/// output.
		/// </summary>
		protected abstract void LogMessageImplementation(LogLevel logLevel, object parameter, string location, string message, Exception exception);
	}
}
