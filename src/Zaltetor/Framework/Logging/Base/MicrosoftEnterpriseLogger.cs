/*
 * Maps the framework's LogLevel onto TraceEventType and writes a LogEntry to the LogWriter in
 * _logger. This class never assigns _logger, so a subclass must set it before the first message or
 * logging throws InvalidOperationException. Messages below the instance's LogLevel are dropped,
 * and calls to Write are serialized through a per-instance lock.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using System.Diagnostics;

namespace Zaltetor.Framework.Logging.Base
{
	/// <summary>
	/// Sends messages through an Enterprise Library LogWriter under the "Zaltetor" category.
	/// Subclasses supply the text through FormatMessage.
	/// </summary>
	public abstract class MicrosoftEnterpriseLogger : Logger
	{
		public MicrosoftEnterpriseLogger()
		{
			_traceSources.Add("Zaltetor", _mainLogSource);
		}

		public MicrosoftEnterpriseLogger(LogLevel logLevel) : this()
		{
			LogLevel = logLevel;
		}

		public ILogFormatter Formatter
		{
			get { return _formatter; }
			set { _formatter = value; }
		}

		public LogLevel LogLevel
		{
			get { return _logLevel; }
			set { _logLevel = value; }
		}

		protected override void LogMessageImplementation(LogLevel logLevel, object parameter, string location, string message, Exception exception)
		{
			if (_logger == null)
				throw new InvalidOperationException("The logger must be properly initialized before logging a message.");

			// _logLevel starts at None (6), and every loggable level is below 6. A logger built
			// with the parameterless constructor therefore discards all messages until LogLevel is
			// set. With LogLevel Error (4), a Warning (3) returns here.
			if (logLevel < LogLevel)
				return;

			// Debug has no case below, so it keeps this Information default.
			TraceEventType loggingLevel = TraceEventType.Information;

			switch (logLevel)
			{
				case LogLevel.Verbose:
					loggingLevel = TraceEventType.Verbose;
					break;
				case LogLevel.Information:
					loggingLevel = TraceEventType.Information;
					break;
				case LogLevel.Warning:
					loggingLevel = TraceEventType.Warning;
					break;
				case LogLevel.Error:
					loggingLevel = TraceEventType.Error;
					break;
				case LogLevel.Fatal:
					loggingLevel = TraceEventType.Critical;
					break;
			}

			message = FormatMessage(location, message, exception);

			// The category "Zaltetor" matches the key registered in _traceSources by the
			// constructor.
			LogEntry msg = new LogEntry(message, "Zaltetor", 30, 727, loggingLevel, "Zaltetor Log Message",
										new Dictionary<string, object>());
			lock (_loggerLockObject)
				_logger.Write(msg);
		}
		/// <summary>
		/// Builds the entry text from location, message and exception; the parameter argument is
		/// not passed, so it never appears in output.
		/// </summary>
		protected abstract string FormatMessage(string location, string message, Exception exception);


		protected object _loggerLockObject = new object();

		protected LogLevel _logLevel = LogLevel.None;

		protected ILogFormatter _formatter;

		protected LogSource _mainLogSource = new LogSource("MainLogSource", SourceLevels.All);

		protected LogSource _nonExistantLogSource = new LogSource("Empty");

		protected LogWriter _logger;

		protected Dictionary<string, LogSource> _traceSources = new Dictionary<string, LogSource>();
	}
}
