// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
	/// <summary>
	/// What a roll does when an archive of the same name exists.
	/// </summary>
	public enum RollFileExistsBehavior
	{
		Overwrite
	}
}
