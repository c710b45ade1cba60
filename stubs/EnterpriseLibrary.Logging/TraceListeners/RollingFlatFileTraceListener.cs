// Stand-in for Enterprise Library Logging: only the members that Zaltetor.Framework.Logging calls.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
	/// <summary>
	/// Appends each entry, framed by the header and footer lines, to a file and flushes it. Before
	/// an entry, a file that has reached rollSizeKB kilobytes moves to an archive beside it, named
	/// with the current time in timeStampPattern, overwriting an archive of the same name. The
	/// only RollFileExistsBehavior is Overwrite and the only RollInterval is None, so neither
	/// changes what a roll does.
	/// </summary>
	public class RollingFlatFileTraceListener : TraceListener
	{
		public RollingFlatFileTraceListener(string fileName, string header, string footer, ILogFormatter formatter, int rollSizeKB, string timeStampPattern, RollFileExistsBehavior rollFileExistsBehavior, RollInterval rollInterval)
		{
			_fileName = fileName;
			_header = header;
			_footer = footer;
			_formatter = formatter;
			_rollSizeKB = rollSizeKB;
			_timeStampPattern = timeStampPattern;
		}

		public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
		{
			RollIfFull();
			if (!string.IsNullOrEmpty(_header))
				WriteLine(_header);
			WriteLine(_formatter.Format((LogEntry)data));
			if (!string.IsNullOrEmpty(_footer))
				WriteLine(_footer);
			Flush();
		}

		public override void Write(string message)
		{
			_writer ??= new StreamWriter(_fileName, true);
			_writer.Write(message);
		}

		public override void WriteLine(string message)
		{
			Write(message + Environment.NewLine);
		}

		public override void Flush()
		{
			_writer?.Flush();
		}

		protected override void Dispose(bool disposing)
		{
			_writer?.Dispose();
			_writer = null;
			base.Dispose(disposing);
		}

		private void RollIfFull()
		{
			var file = new FileInfo(_fileName);
			if (!file.Exists || file.Length < _rollSizeKB * 1024L)
				return;
			Dispose();
			string archive = Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(_fileName) + "." + DateTime.Now.ToString(_timeStampPattern) + file.Extension);
			File.Move(_fileName, archive, true);
		}

		private string _fileName;
		private string _header;
		private string _footer;
		private ILogFormatter _formatter;
		private int _rollSizeKB;
		private string _timeStampPattern;
		private StreamWriter _writer;
	}
}
