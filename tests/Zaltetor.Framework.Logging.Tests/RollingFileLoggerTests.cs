/*
 * Drives the text and XML file loggers against files in a temporary directory that is made when
 * the test class is constructed and deleted in Dispose. The facts cover dropping entries below the
 * level threshold, the text framing, XML escaping, rolling a full file into an archive, and
 * switching to a new file name. SmallRollingLogger lowers the roll size to 1 KB and makes FileName
 * settable, so a roll or a file switch can be triggered cheaply.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Zaltetor.Framework.Logging.Tests
{
	public class RollingFileLoggerTests : IDisposable
	{
		[Fact]
		public void TextLoggerFramesEntriesAtOrAboveThreshold()
		{
			string file = Path.Combine(_directory, "log.txt");
			var logger = new TextRollingFileLogger(LogLevel.Warning, file);

			logger.LogMessage(LogLevel.Error, "Here", "First", new Exception("boom"));
			logger.LogMessage(LogLevel.Information, "Dropped");
			logger.LogMessage(LogLevel.Fatal, "Second");

			// Each entry sits between two lines of 30 dashes, and a Fatal entry shows up as
			// Severity: Critical. \A and \z require the whole file to match, so the Information
			// entry must be absent.
			Assert.Matches(@"\A-{30}\nSeverity: Error\nTimestamp: .+\nMessage: First\nLocation=Here\nException=boom\n-{30}\n"
				+ @"-{30}\nSeverity: Critical\nTimestamp: .+\nMessage: Second\n-{30}\n\z", File.ReadAllText(file));
		}

		[Fact]
		public void XmlLoggerWritesOneEscapedElementPerEntry()
		{
			string file = Path.Combine(_directory, "log.xml");
			var logger = new XmlRollingFileLogger(LogLevel.Information, file);

			logger.LogMessage(LogLevel.Warning, "<Loc \"a\">", "Say \"hi\" <b>", new Exception("x < y & 'z'"));
			logger.LogMessage(LogLevel.Verbose, "Dropped");
			logger.LogMessage(LogLevel.Information, "Second");

			// Each line is parsed as its own element, so every entry must fit on one line, and
			// quotes, angle brackets and ampersands must come back unchanged after escaping.
			XElement[] entries = File.ReadAllLines(file).Select(XElement.Parse).ToArray();
			Assert.Equal(new[] { "LogEntry", "LogEntry" }, entries.Select(entry => entry.Name.LocalName));
			Assert.Equal("Warning", (string)entries[0].Attribute("logLevel"));
			Assert.Equal("Say \"hi\" <b>", (string)entries[0].Attribute("message"));
			Assert.Equal("<Loc \"a\">", (string)entries[0].Attribute("location"));
			Assert.Equal("x < y & 'z'", (string)entries[0].Attribute("exception"));
			Assert.Equal("Second", (string)entries[1].Attribute("message"));
		}

		[Fact]
		public void FullFileRollsIntoArchiveAndStartsAfresh()
		{
			string file = Path.Combine(_directory, "roll.log");
			var logger = new SmallRollingLogger(file);

			int written = 0;
			// The loop stops once a second file, the archive, exists. The limit of 100 entries
			// ends the test if no roll ever happens.
			while (Directory.GetFiles(_directory).Length < 2 && written < 100)
				logger.LogMessage(LogLevel.Error, "Entry " + written++);
			// The loop ends right after the entry that started the fresh file, so this extra entry
			// makes the two that are counted below.
			logger.LogMessage(LogLevel.Error, "Entry " + written);

			string archive = Assert.Single(Directory.GetFiles(_directory), name => name != file);
			// The archive keeps the base name and extension, with a timestamp between them.
			Assert.Matches(@"roll\..+\.log$", archive);
			Assert.Contains("Message: Entry 0\n", File.ReadAllText(archive));
			Assert.Equal(2, Regex.Matches(File.ReadAllText(file), "Severity: Error").Count);
		}

		[Fact]
		public void ChangedFileNameWritesEachEntryOnceToTheNewFileOnly()
		{
			string first = Path.Combine(_directory, "first.log");
			string second = Path.Combine(_directory, "second.log");
			var logger = new SmallRollingLogger(first);

			logger.LogMessage(LogLevel.Error, "Before");
			logger.SetFileName(second);
			logger.LogMessage(LogLevel.Error, "After");

			Assert.DoesNotContain("After", File.ReadAllText(first));
			// Exactly one match shows that the entry was neither written twice nor lost after the
			// switch.
			Assert.Single(Regex.Matches(File.ReadAllText(second), "After"));
		}

		[Fact]
		public void LoggerWithoutFileThrowsOnLogMessage()
		{
			// No FileName is set, so the logger has nowhere to write.
			Assert.Throws<InvalidOperationException>(() => new TextRollingFileLogger().LogMessage(LogLevel.Fatal, "text"));
		}

		public void Dispose()
		{
			// A recursive delete also removes archives made by rolls.
			Directory.Delete(_directory, true);
		}

		class SmallRollingLogger : TextRollingFileLogger
		{
			public SmallRollingLogger(string fileName)
			{
				_fileRollSizeInKb = 1;
				FileName = fileName;
				LogLevel = LogLevel.Verbose;
			}

			public void SetFileName(string fileName)
			{
				FileName = fileName;
			}
		}

		/// <summary>
		/// xUnit creates a new instance for each fact, so each test gets its own empty directory.
		/// </summary>
		private string _directory = Directory.CreateTempSubdirectory().FullName;
	}
}
