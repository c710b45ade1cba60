/*
 * Checks the logger contract in three ways: which arguments LogMessage rejects, the exact text a
 * TraceLogger sends to Trace listeners, and how a CompositeLogger passes each call on to the
 * loggers it holds. RecordingLogger appends "name:message" to a list shared by all instances, so
 * the list order shows the order in which the composite called its children.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;
using Zaltetor.Framework.Logging.Base;

namespace Zaltetor.Framework.Logging.Tests
{
	public class LoggerTests
	{
		[Fact]
		public void LogMessageRejectsEmptyMessageAndLevelNone()
		{
			var logger = new TraceLogger();

			// An empty message is expected to raise ArgumentNullException, not a plain
			// ArgumentException, while a null message passed with an exception must not throw.
			Assert.Throws<ArgumentNullException>(() => logger.LogMessage(LogLevel.Error, ""));
			Assert.Throws<ArgumentException>(() => logger.LogMessage(LogLevel.None, "text"));
			logger.LogMessage(LogLevel.Error, null, new Exception("boom"));
		}

		[Fact]
		public void TraceLoggerWritesMessageThenDetails()
		{
			var output = new StringWriter();
			var listener = new TextWriterTraceListener(output);
			// Trace.Listeners is process-wide, so the finally block removes this listener even
			// when a call throws, keeping later output out of the StringWriter.
			Trace.Listeners.Add(listener);
			try
			{
				var logger = new TraceLogger();
				logger.LogMessage(LogLevel.Warning, 7, "Loc", "Hello", new Exception("boom"));
				logger.LogMessage(LogLevel.Verbose, "Where", "Two strings");
				// Casting to object selects the parameter overload, giving Parameter=Param and no
				// Location, whereas two strings give Location=Where.
				logger.LogMessage(LogLevel.Verbose, (object)"Param", "Cast");
			}
			finally
			{
				Trace.Listeners.Remove(listener);
			}

			string nl = Environment.NewLine;
			// The message comes first, then one bare "\n" line per field that was supplied; only
			// the end of each entry uses Environment.NewLine.
			Assert.Equal("Hello\nLogLevel=Warning\nException=boom\nLocation=Loc\nParameter=7" + nl
				+ "Two strings\nLogLevel=Verbose\nLocation=Where" + nl
				+ "Cast\nLogLevel=Verbose\nParameter=Param" + nl, output.ToString());
		}

		[Fact]
		public void CompositeLoggerFansOutInOrderUntilRemoved()
		{
			var received = new List<string>();
			var first = new RecordingLogger("first", received);
			var composite = new CompositeLogger();
			composite.AddLogger(first);
			composite.AddLogger(new RecordingLogger("second", received));

			composite.LogMessage(LogLevel.Information, "one");
			composite.RemoveLogger(first);
			composite.LogMessage(LogLevel.Information, "two");
			composite.RemoveAllLoggers();
			composite.LogMessage(LogLevel.Information, "three");

			// "first" receives only "one", and "three" reaches no one after RemoveAllLoggers.
			Assert.Equal(new[] { "first:one", "second:one", "second:two" }, received);
			Assert.Throws<ArgumentNullException>(() => composite.AddLogger(null));
			Assert.Throws<ArgumentNullException>(() => composite.RemoveLogger(null));
		}

		class RecordingLogger : Logger
		{
			public RecordingLogger(string name, List<string> received)
			{
				_name = name;
				_received = received;
			}

			protected override void LogMessageImplementation(LogLevel logLevel, object parameter, string location, string message, Exception exception)
			{
				_received.Add(_name + ":" + message);
			}

			private string _name;
			private List<string> _received;
		}
	}
}
