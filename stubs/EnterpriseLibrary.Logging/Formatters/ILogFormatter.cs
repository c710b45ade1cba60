// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
	/// <summary>
	/// Turns a log entry into the text a listener writes.
	/// </summary>
	public interface ILogFormatter
	{
		string Format(LogEntry log);
	}
}
