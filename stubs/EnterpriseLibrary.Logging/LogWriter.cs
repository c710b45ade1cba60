// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// Routes each entry to the all-events source and to the source named by its category, or to
	/// the not-processed source when no source has that name.
	/// </summary>
	public class LogWriter : IDisposable
	{
		public LogWriter(IEnumerable<ILogFilter> filters, IDictionary<string, LogSource> traceSources, LogSource allEventsTraceSource, LogSource notProcessedTraceSource, LogSource errorsTraceSource, string defaultCategory, bool tracingEnabled, bool logWarningsWhenNoCategoriesMatch)
		{
			_traceSources = traceSources;
			_allEventsTraceSource = allEventsTraceSource;
			_notProcessedTraceSource = notProcessedTraceSource;
			_errorsTraceSource = errorsTraceSource;
		}

		public void Write(LogEntry log)
		{
			_allEventsTraceSource.TraceData(log);
			if (_traceSources.TryGetValue(log.Category, out LogSource source))
				source.TraceData(log);
			else
				_notProcessedTraceSource.TraceData(log);
		}

		/// <summary>
		/// Closes the files of every listener of every source this writer was given.
		/// </summary>
		public void Dispose()
		{
			var sources = _traceSources.Values.Append(_allEventsTraceSource).Append(_notProcessedTraceSource).Append(_errorsTraceSource);
			foreach (TraceListener listener in sources.SelectMany(source => source.Listeners))
				listener.Dispose();
		}

		private IDictionary<string, LogSource> _traceSources;
		private LogSource _allEventsTraceSource;
		private LogSource _notProcessedTraceSource;
		private LogSource _errorsTraceSource;
	}
}
