// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
	/// <summary>
	/// How often a file rolls by time; None rolls by size alone.
	/// </summary>
	public enum RollInterval
	{
		None
	}
}
