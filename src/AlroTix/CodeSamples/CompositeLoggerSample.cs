/*
 * Shows how loggers are combined: the field initializers create an Error-level XML file logger, a
 * trace logger and the composite before the constructor body runs, so both can be registered and
 * MyMethod's verbose call fans out to each.
 */
using Zaltetor.Framework.Logging.Base;
using Zaltetor.Framework.Logging;

namespace AlroTix.CodeSamples
{
	class CompositeLoggerSample
	{
		public CompositeLoggerSample()
		{
			_logger.AddLogger(_myLogger1);
			_logger.AddLogger(_myLogger2);
		}

		public void MyMethod()
		{
			string methodName = "MyLogger:MyMethod()";
			_logger.LogMessage(LogLevel.Verbose, methodName, "Entering Method");
		}

		private XmlRollingFileLogger _myLogger1 = new XmlRollingFileLogger(LogLevel.Error, @"MyFile.txt");
		private TraceLogger _myLogger2 = new TraceLogger();
		private CompositeLogger _logger = new CompositeLogger();
	}
}
