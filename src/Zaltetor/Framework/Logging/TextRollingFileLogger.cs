/*
 * Produces plain-text entries. The constructor sets a TextFormatter template and divider header
 * and footer. FormatMessage builds the {message} body by appending location and exception lines.
 */
using System;
using Zaltetor.Framework.Logging.Base;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Zaltetor.Framework.Logging
{
	public class TextRollingFileLogger : RollingFileLogger
	{
		public TextRollingFileLogger()
		{
			_formatter = new TextFormatter("Severity: {severity}" +
			  "\nTimestamp: {timestamp}" +
			  "\nMessage: {message}");
			_footer = "------------------------------";
			_header = "------------------------------";
		}

		public TextRollingFileLogger(LogLevel logLevel, string fileName) : this()
		{
			FileName = fileName;
			LogLevel = logLevel;
		}

		protected override string FormatMessage(string location, string message, Exception exception)
		{
			// A null message is possible when only an exception was logged.
			if (message == null)
				message = "";

			// For example, message "Saved" with location "A:B" becomes "Saved\nLocation=A:B". Only
			// the exception's Message is written, not its stack trace or inner exceptions.
			if (String.IsNullOrEmpty(location) == false)
				message += "\nLocation=" + location;
			if (exception != null)
				message += "\nException=" + exception.Message;
			return message;
		}
	}
}
