/*
 * Abstract Enterprise Library logger that writes to a rolling flat file built from the settings
 * held here. Each property setter stores its value and calls ConfigureLogger, which rebuilds the
 * file listener and LogWriter from all current settings. Until FileName, Formatter and DateFormat
 * are all set, ConfigureLogger does nothing, so settings can be assigned in any order and the
 * writer appears on the first call that finds them all.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Zaltetor.Framework.Logging.Base
{
    public abstract class RollingFileLogger : MicrosoftEnterpriseLogger
    {
        /// <summary>
        /// Passed to RollingFlatFileTraceListener as its timestamp pattern, so an empty value
        /// blocks configuration.
        /// </summary>
        protected string _dateFormat = "MM-dd-yyyy hh-mm-ss tt";
        protected string _fileName = "";
        /// <summary>
        /// Size limit in kilobytes passed to the listener; 5000 means a roll at about 5 MB.
        /// </summary>
        protected int _fileRollSizeInKb = 5000;
        protected string _footer = "";
        protected string _header = "";
        protected RollFileExistsBehavior _rollFileExistsBehavior = RollFileExistsBehavior.Overwrite;
        /// <summary>
        /// With None, no time-based roll happens, so only the size limit triggers one.
        /// </summary>
        protected RollInterval _rollInterval = RollInterval.None;

        protected virtual string DateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                ConfigureLogger();
            }
        }

        protected virtual string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                ConfigureLogger();
            }
        }

        protected virtual int FileRollSizeInKb
        {
            get { return _fileRollSizeInKb; }
            set
            {
                _fileRollSizeInKb = value;
                ConfigureLogger();
            }
        }

        protected virtual string Footer
        {
            get { return _footer; }
            set
            {
                _footer = value;
                ConfigureLogger();
            }
        }

        protected virtual string Header
        {
            get { return _header; }
            set
            {
                _header = value;
                ConfigureLogger();
            }
        }

        protected virtual RollFileExistsBehavior RollFileExistsBehavior
        {
            get { return _rollFileExistsBehavior; }
            set
            {
                _rollFileExistsBehavior = value;
                ConfigureLogger();
            }
        }

        protected virtual RollInterval RollInterval
        {
            get { return _rollInterval; }
            set
            {
                _rollInterval = value;
                ConfigureLogger();
            }
        }

        /// <summary>
        /// Builds nothing: the empty FileName makes ConfigureLogger return early.
        /// </summary>
        public RollingFileLogger() {}

        /// <summary>
        /// Assigning FileName calls ConfigureLogger, which builds a writer only if Formatter is
        /// already non-null.
        /// </summary>
        public RollingFileLogger(LogLevel logLevel, string fileName) : this()
        {
            FileName = fileName;
            LogLevel = logLevel;
        }

        protected virtual void ConfigureLogger()
        {
            // Returning here leaves any existing _logger and listeners in place.
            if(string.IsNullOrEmpty(FileName)
            || Formatter == null
            || string.IsNullOrEmpty(DateFormat))
                return;

            // Built outside the lock, so the file is opened before other users of the lock are
            // held up.
            var enterpriseRollingTextFileListener = new RollingFlatFileTraceListener(
                FileName, Header, Footer, Formatter, FileRollSizeInKb, DateFormat,
                RollFileExistsBehavior, RollInterval);

            // The old writer, which closes the old listeners, is disposed and replaced under the lock,
            // so code taking the same lock never sees a disposed writer. The new listener replaces
            // the old ones on the main source before the new writer is created over that source.
            lock(_loggerLockObject)
            {
                if(_logger != null)
                    _logger.Dispose();

                _mainLogSource.Listeners.Clear();
                _mainLogSource.Listeners.Add(enterpriseRollingTextFileListener);

                // Created with no filters, default category "Zaltetor", tracing disabled and
                // warnings logged when no category matches.
                _logger = new LogWriter(
                    new ILogFilter[] {},
                    _traceSources,
                    _nonExistantLogSource,
                    _nonExistantLogSource,
                    _mainLogSource,
                    "Zaltetor",
                    false,
                    true);
            }
        }
    }
}
