/*
 * Writes each entry as a single XML element by filling the message attribute of a TextFormatter
 * template. FormatMessage escapes the text and can close that attribute early to add location and
 * exception attributes.
 */
using System;
using System.Security;
using Zaltetor.Framework.Logging.Base;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Zaltetor.Framework.Logging
{
	public class XmlRollingFileLogger : RollingFileLogger
	{
		public XmlRollingFileLogger()
		{
			_formatter = new TextFormatter(
				@"<LogEntry logLevel=""{severity}"" timestamp=""{timestamp}"" message=""{message}"" />");
		}

		public XmlRollingFileLogger(LogLevel logLevel, string fileName) : this()
		{
			LogLevel = logLevel;
			FileName = fileName;
		}

		protected override string FormatMessage(string location, string message, Exception exception)
		{
			// Escaping keeps quotes and angle brackets in the text from breaking the element.
			if (message != null)
				message = SecurityElement.Escape(message);
			else
				message = "";

			// This closes the message attribute and opens a new one. Message "a<b" with location
			// "X" gives a&lt;b" location="X, which the template turns into message="a&lt;b"
			// location="X".
			if (String.IsNullOrEmpty(location) == false)
				message += "\" location=\"" + SecurityElement.Escape(location);

			if (exception != null)
				message += "\" exception=\"" + SecurityElement.Escape(exception.Message);

			return message;
		}
	}
}
