// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// One message to log, stamped with the time it was made.
	/// </summary>
	public class LogEntry
	{
		public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
		{
			Message = message;
			Category = category;
			EventId = eventId;
			Severity = severity;
		}

		public object Message { get; }

		public string Category { get; }

		public int EventId { get; }

		public TraceEventType Severity { get; }

		public DateTime TimeStamp { get; } = DateTime.Now;
	}
}
