/*
 * Severities ascend numerically, so loggers filter with <; None is highest.
 */
namespace Zaltetor.Framework.Logging
{
	public enum LogLevel
	{
		Verbose = 0,
		Debug = 1,
		Information = 2,
		Warning = 3,
		Error = 4,
		Fatal = 5,
		None = 6
	}
}
