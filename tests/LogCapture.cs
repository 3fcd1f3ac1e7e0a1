/*
 * Keeps every log4net event from the repository that MailManipulator logs to in one memory
 * appender, set up once on first use, so tests can count the errors its catch blocks log.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using System.Linq;
using TORTEZA.MessagingHelper;

namespace TORTEZA.MessagingHelper.Tests
{
    /// <summary>Keeps every logged event in memory, so a test can see that an error was logged.</summary>
    internal static class LogCapture
    {
        private static readonly MemoryAppender m_appender = Configure();

        private static MemoryAppender Configure()
        {
            MemoryAppender l_appender = new MemoryAppender();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(MailManipulator).Assembly), l_appender);
            return l_appender;
        }

        internal static int ErrorCount(string p_message)
        {
            // Counts only Error events that carry an exception and whose message matches exactly,
            // trailing space included, e.g. "MailManipulator ===> GetRtfDocument ".
            return m_appender.GetEvents().Count(e => e.Level == log4net.Core.Level.Error && e.RenderedMessage == p_message && e.ExceptionObject != null);
        }
    }
}
