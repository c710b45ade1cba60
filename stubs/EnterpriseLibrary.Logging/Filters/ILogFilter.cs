// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Filters
{
	/// <summary>
	/// A filter given to a LogWriter; the project gives none.
	/// </summary>
	public interface ILogFilter
	{
	}
}
