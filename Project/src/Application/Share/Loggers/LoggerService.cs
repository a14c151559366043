/*
 * Appends timestamped lines to one log file per day under the program's Logs folder, and
 * serialises writes from all threads through one lock.
 */
using System.IO;

namespace Application.Share.Loggers
{
    /// <summary>
    /// 日志服务，每天一个文件，位于程序目录的Logs下
    /// </summary>
    public static class LoggerService
    {
        private static readonly object _lock = new object();

        public static void LoggerInfo(string message, Type? source = null, string method = "", string reason = "", Exception? exception = null)
        {
            string directory = Path.Combine(AppContext.BaseDirectory, "Logs");
            // When reason or exception are empty, TrimEnd removes the trailing spaces they leave.
            // A null source leaves only the dot: method "Run" with message "x" gives "[.Run] x".
            // An exception is written through ToString, so its stack trace is included.
            string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{source?.Name}.{method}] {message} {reason} {exception}".TrimEnd();
            lock (_lock)
            {
                // Called inside the lock on every write, so a deleted Logs folder is recreated; it
                // does nothing when the folder already exists.
                Directory.CreateDirectory(directory);
                File.AppendAllText(Path.Combine(directory, $"{DateTime.Now:yyyy-MM-dd}.log"), line + Environment.NewLine);
            }
        }
    }
}
