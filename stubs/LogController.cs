// Stand-in for BELNOLIOCommonClasses.Logging.LogController from the maker's library, which can't be
// had: the calls the program makes, written to a log4net log.
using System;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace BELNOLIOCommonClasses.Logging
{
    public class LogController
    {
        public static readonly ILog Log = LogManager.GetLogger(typeof(LogController));

        public static readonly LogController Instance = new LogController();

        /// <summary>
        /// Sends everything logged from now on to the file, in place of the file of an earlier call.
        /// </summary>
        public static void LogToFile(string filename)
        {
            var appender = new FileAppender
            {
                File = filename,
                AppendToFile = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = new PatternLayout("%date %-5level %message%newline%exception")
            };
            appender.ActivateOptions();
            var repository = LogManager.GetRepository(typeof(LogController).Assembly);
            repository.ResetConfiguration();
            BasicConfigurator.Configure(repository, appender);
        }

        public void ItemError(string message)
        {
            Log.Error(message);
        }

        public void ItemError(string message, Exception exception)
        {
            Log.Error(message, exception);
        }

        public void NewMessage(string message)
        {
            Log.Info(message);
        }

        public void AddEventDebug(string eventName, string message)
        {
            Log.Debug(eventName + ": " + message);
        }
    }
}
