/*
 * Fans each validated message out to a list of child loggers. It holds one lock while iterating,
 * so AddLogger, RemoveLogger and RemoveAllLoggers cannot change the list mid-loop. Each child
 * still applies its own validation and level filtering.
 */
using System;
using System.Collections.Generic;
using Zaltetor.Framework.Logging.Base;

namespace Zaltetor.Framework.Logging
{
	public class CompositeLogger : Logger
	{
		public CompositeLogger()
		{
		}

		public CompositeLogger(IEnumerable<Logger> loggers)
		{
			// Adds without the null check that AddLogger performs.
			_loggerCollection.AddRange(loggers);
		}


		protected override void LogMessageImplementation(LogLevel logLevel, object parameter, string location, string message, Exception exception)
		{
			if (_loggerCollection == null)
				return;
			lock (_loggerLockObject)
			{
				foreach (Logger logger in _loggerCollection)
				{
					// An exception from one child ends the loop, so later children miss that
					// message.
					logger.LogMessage(logLevel, parameter, location, message, exception);
				}
			}
		}

		public void AddLogger(Logger logger)
		{
			if (logger == null)
				throw new ArgumentNullException("Logger");
			lock (_loggerLockObject)
				_loggerCollection.Add(logger);
		}

		public void RemoveAllLoggers()
		{
			lock (_loggerLockObject)
				_loggerCollection.Clear();
		}

		public void RemoveLogger(Logger logger)
		{
			if (logger == null)
				throw new ArgumentNullException("Logger");
			// AddLogger allows duplicates, and List.Remove drops only the first match. A logger
			// added twice receives each message twice until removed twice.
			lock (_loggerLockObject)
				_loggerCollection.Remove(logger);
		}

		protected object _loggerLockObject = new object();
		private List<Logger> _loggerCollection = new List<Logger>();
	}
}
