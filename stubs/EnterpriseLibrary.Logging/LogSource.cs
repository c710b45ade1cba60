// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// A named set of listeners that receives the entries its level lets through.
	/// </summary>
	public class LogSource
	{
		public LogSource(string name) : this(name, SourceLevels.All)
		{
		}

		public LogSource(string name, SourceLevels level)
		{
			Name = name;
			_level = level;
		}

		public string Name { get; }

		public List<TraceListener> Listeners { get; } = new List<TraceListener>();

		public void TraceData(LogEntry logEntry)
		{
			if (((int)_level & (int)logEntry.Severity) == 0)
				return;
			foreach (TraceListener listener in Listeners)
				listener.TraceData(new TraceEventCache(), Name, logEntry.Severity, logEntry.EventId, logEntry);
		}

		private SourceLevels _level;
	}
}
