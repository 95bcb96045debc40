/*
 * Exercises the logging and event plumbing. A FullLogger is handed to a new AppLogger, then the
 * static AppLogger.LogMessage is expected to reach that logger's file. The shared EventAggregator
 * instance must deliver published settings to a subscriber and stop after Unsubscribe.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using CalAppPlatform;
using CalAppPlatform.Events;
using Xunit;

namespace Tests.CalPlatform
{
    public class PlumbingTests
    {
        class Listener : IHandleEvent<AppSettingsChanged>
        {
            /// <summary>
            /// Records the NewValue of the last message received, so the test can tell whether a
            /// publish reached it.
            /// </summary>
            public object Last;
            public void Handle(AppSettingsChanged message) { Last = message.NewValue; }
        }

        [Fact]
        public void FullLoggerWritesAppLoggerMessages()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var logger = new FullLogger(folder, "test.log") { LogLevel = (int)LoggingLevels.LEVEL_ALL };
            // The AppLogger instance is discarded; constructing it is what lets the static
            // LogMessage calls below write to this logger.
            new AppLogger(logger);
            AppLogger.LogMessage(LoggingCategory.Licensing, "first line\r\nsecond line");
            string log = File.ReadAllText(Path.Combine(folder, "test.log"));
            // The category name is padded to a fixed width before the colon, and the expected text
            // matches that spacing exactly.
            Assert.Contains("Licensing           : first line", log);
            Assert.Contains("second line", log);
        }

        [Fact]
        public void FullLoggerInARelativeFolderStartsItsFileOnce()
        {
            // A relative folder resolves against the current directory and is deleted before the
            // assertion, so it goes even if the check fails.
            string folder = Guid.NewGuid().ToString();
            var logger = new FullLogger(folder, "test.log") { LogLevel = (int)LoggingLevels.LEVEL_ALL };
            new AppLogger(logger);
            AppLogger.LogMessage(LoggingCategory.Licensing, "first");
            AppLogger.LogMessage(LoggingCategory.Licensing, "second");
            string log = File.ReadAllText(Path.Combine(folder, "test.log"));
            Directory.Delete(folder, true);
            // Two messages were logged, but the file must contain only one "Starting Logging"
            // header.
            Assert.Single(Regex.Matches(log, "Starting Logging"));
        }

        [Fact]
        public void AggregatorDeliversSettingsToSubscribers()
        {
            var listener = new Listener();
            var aggregator = EventAggregator.Instance;
            aggregator.Subscribe(listener);
            aggregator.Publish(new AppSettingsChanged { SettingName = "Gamma", NewValue = 2.4 });
            Assert.Equal(2.4, listener.Last);
            aggregator.Unsubscribe(listener);
            aggregator.Publish(new AppSettingsChanged { NewValue = 1.0 });
            // The second publish carries 1.0, so Last staying at 2.4 shows Unsubscribe took effect
            // on the shared instance.
            Assert.Equal(2.4, listener.Last);
        }
    }
}
