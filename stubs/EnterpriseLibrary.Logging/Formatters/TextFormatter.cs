// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
	/// <summary>
	/// Fills the {severity}, {timestamp} and {message} tokens of a template and keeps the rest as
	/// written. The message goes in last, so tokens inside its text stay as they are.
	/// </summary>
	public class TextFormatter : ILogFormatter
	{
		public TextFormatter(string template)
		{
			_template = template;
		}

		public string Format(LogEntry log)
		{
			return _template
				.Replace("{severity}", log.Severity.ToString())
				.Replace("{timestamp}", log.TimeStamp.ToString())
				.Replace("{message}", log.Message.ToString());
		}

		private string _template;
	}
}
