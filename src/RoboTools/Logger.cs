/*
 * Appends timestamped, severity-tagged lines to one text file. Initialize must run first to open
 * the writer, and nothing is written until Enabled is set true. Every public overload locks the
 * shared msg buffer, then LogMessage formats the line, truncates the file once it reaches the size
 * limit, writes and flushes. On the first failure the file is renamed with a timestamp prefix and
 * reopened empty. A later write failure disables logging, and a later truncation failure is
 * rethrown into that same handling. Terminate disposes the writer.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace RoboTools
{
    public class Logger
    {
        #region definition
        /// <summary>
        /// LogMessage maps each member to the word written in the severity column: Error, Warning
        /// or Information.
        /// </summary>
        public enum LogSeverity
        {
            ERROR = 0,
            WARNING = 1,
            INFORMATION = 2
        };

        /// <summary>
        /// Used by the two-argument Initialize. The limit is in mebibytes, so 20 means 20 × 1024 ×
        /// 1024 = 20,971,520 bytes before truncation.
        /// </summary>
        private const int DEFAULT_MAX_LOG_SIZE_MB = 20;

        /// <summary>
        /// Opened by Initialize and replaced after each truncation or repair. With Enabled on,
        /// logging before Initialize throws inside LogMessage's try block and takes the recovery
        /// path.
        /// </summary>
        private StreamWriter logFileWriter = default(StreamWriter);
        private string logFileName = default(string);
        private string logFilePath = default(string);
        private string absolutePath = default(string);
        private int maxFileSizeMegaByte;

        /// <summary>
        /// Each flag allows a single RepairFile call for its own path. Once it is set, a second
        /// truncation failure rethrows and a second write failure turns logging off.
        /// </summary>
        private bool wrapErrorRecoveryAttemptedOnce = false;
        private bool logErrorRecoveryAttemptedOnce = false;
        #endregion

        #region properties
        /// <summary>
        /// Defaults to false, so callers must set it. LogMessage clears it again after a repeated
        /// write failure.
        /// </summary>
        public bool Enabled { get; set; }
        #endregion
        
        // StringBuilder is more efficient when repeatedly adding to string
        private StringBuilder msg = new StringBuilder();
        
        #region constructors
        // Default constructor
        public Logger()
        {            
            wrapErrorRecoveryAttemptedOnce = false;
            logErrorRecoveryAttemptedOnce = false;  
        }
        #endregion
        
        #region initialize and termination
        /// <summary>
        /// Opens the file in append mode, creating it if absent, so earlier content is kept.
        /// </summary>
        public void Initialize(string path, string fileName)
        {
            Initialize(path, fileName, DEFAULT_MAX_LOG_SIZE_MB);
        }

        public void Initialize(string path, string fileName, int maxSizeMegaByte)
        {
            logFilePath = path;
            logFileName = fileName;
            maxFileSizeMegaByte = maxSizeMegaByte;

            absolutePath = Path.Combine(logFilePath, logFileName);
            logFileWriter = new StreamWriter(absolutePath, true);
        }

        public void Terminate()
        {
            if (logFileWriter != null)
            {
                logFileWriter.Dispose();
            }
        }
        #endregion

        #region private methods
        private void WrapLogFileOnMaxSize()
        {
            // The check runs on the stream length, which stays current because LogMessage flushes
            // after every line. For example, 20 MB gives a limit of 20,971,520 bytes.
            if (logFileWriter.BaseStream.Length >= (maxFileSizeMegaByte * 1024 * 1024))
            {
                try
                {
                    logFileWriter.Dispose();
                    // FileMode.Create truncates the existing file to zero length. Closing the
                    // stream at once lets the append-mode writer below start on the now-empty
                    // file.
                    var f = new FileStream(absolutePath, FileMode.Create, FileAccess.Write);
                    f.Dispose();
                    logFileWriter = new StreamWriter(absolutePath, true);
                }
                catch
                {
                    // try to recover the file
                    if (wrapErrorRecoveryAttemptedOnce == false)
                    {
                        // An exception from RepairFile here escapes to LogMessage's catch.
                        wrapErrorRecoveryAttemptedOnce = true;
                        RepairFile();
                    }
                    else
                    {
                        // LogMessage catches this rethrow and then either repairs the file or
                        // disables logging.
                        throw;
                    }
                }
            }
        }

        private void RepairFile()
        {
            StringBuilder s = new StringBuilder();
            // Builds the archive name logFilePath\yyyyMMddHHmmss_logFileName with a backslash
            // separator; for example, logs and app.log become logs\<timestamp>_app.log. File.Move
            // throws if that name already exists.
            s.AppendFormat("{0}\\{1}_{2}", logFilePath, DateTime.Now.ToString("yyyyMMddHHmmss"), logFileName);

            // rename original file
            if (logFileWriter != null)
            {
                // The writer is disposed first so the file is no longer held open when File.Move
                // renames it. The new append-mode writer then starts a fresh file under the
                // original name.
                logFileWriter.Dispose();
                File.Move(absolutePath, s.ToString());
                logFileWriter = new StreamWriter(absolutePath, true);
            }
        }
        #endregion

        #region public methods
        #region log information
        public void LogInformation(string message)
        {
            // msg is both the lock object and the buffer LogMessage rewrites, so each public
            // overload takes this lock before calling it. The one-argument overloads pass the text
            // straight through.
            lock (msg)
            {
                LogMessage(LogSeverity.INFORMATION, message);
            }
        }

        public void LogInformation(string className, string method, string message)
        {
            lock (msg)
            {
                // Formats the text as className:method:message and copies it out with ToString
                // before LogMessage clears msg for its own line, so reusing the buffer loses
                // nothing.
                msg.Remove(0, msg.Length);
                msg.AppendFormat("{0}:{1}:{2}", className, method, message);
                LogMessage(LogSeverity.INFORMATION, msg.ToString());
            }
        }

        public void LogInformation(int errorCode, string message)
        {
            lock (msg)
            {
                msg.Remove(0, msg.Length);
                // Formats the text as errorCode:message; for example, 42 and "timeout" give
                // 42:timeout.
                msg.AppendFormat("{0}:{1}", errorCode.ToString(), message);
                LogMessage(LogSeverity.INFORMATION, msg.ToString());
            }
        }
        #endregion

        #region log Warning
        public void LogWarning(string message)
        {
            lock (msg)
            {
                LogMessage(LogSeverity.WARNING, message);
            }
        }

        public void LogWarning(string className, string method, string message)
        {
            lock (msg)
            {
                msg.Remove(0, msg.Length);
                // Uses the same className:method:message layout as LogInformation, tagged Warning.
                msg.AppendFormat("{0}:{1}:{2}", className, method, message);
                LogMessage(LogSeverity.WARNING, msg.ToString());
            }
        }

        public void LogWarning(int errorCode, string message)
        {
            lock (msg)
            {
                msg.Remove(0, msg.Length);
                msg.AppendFormat("{0}:{1}", errorCode.ToString(), message);
                LogMessage(LogSeverity.WARNING, msg.ToString());
            }
        }
        #endregion

        #region log error
        public void LogError(string message)
        {
            lock (msg)
            {
                LogMessage(LogSeverity.ERROR, message);
            }
        }

        public void LogError(string className, string method, string message)
        {
            lock (msg)
            {
                msg.Remove(0, msg.Length);
                // Uses the same className:method:message layout, tagged Error.
                msg.AppendFormat("{0}:{1}:{2}", className, method, message);
                LogMessage(LogSeverity.ERROR, msg.ToString());
            }
        }

        public void LogError(int errorCode, string message)
        {
            lock (msg)
            {
                msg.Remove(0, msg.Length);
                msg.AppendFormat("{0}:{1}", errorCode.ToString(), message);
                LogMessage(LogSeverity.ERROR, msg.ToString());
            }
        }
        #endregion

        #region log a message
        private void LogMessage(LogSeverity logSeverity, string message)
        {
            // Returns before touching msg or the file, so a disabled logger costs only the lock.
            if (Enabled == false) return;

            string sev = string.Empty;
            switch (logSeverity)
            {
                case LogSeverity.ERROR:
                    sev = "Error";
                    break;

                case LogSeverity.INFORMATION:
                    sev = "Information";
                    break;

                case LogSeverity.WARNING:
                    sev = "Warning";
                    break;
            }
            msg.Remove(0, msg.Length);
            // The line layout is [local time],[managed thread id],[severity],message, for example
            // ...,[7],[Error],42:timeout.
            msg.AppendFormat("[{0}],[{1}],[{2}],{3}", DateTime.Now.ToString(), Thread.CurrentThread.ManagedThreadId.ToString(), sev, message);
            try
            {
                // The size check runs before each write, so the line that crosses the limit is
                // still written and the next call truncates the file.
                WrapLogFileOnMaxSize();
                logFileWriter.WriteLine(msg);
                // Flushing after every line keeps BaseStream.Length current for the next size
                // check.
                logFileWriter.Flush();
            }
            catch
            {
                // try to recover the file
                if (logErrorRecoveryAttemptedOnce == false)
                {
                    // The first failure here, including one rethrown from the truncation step,
                    // archives the file and reopens it. The failed line is not retried, and an
                    // exception from RepairFile itself reaches the caller.
                    logErrorRecoveryAttemptedOnce = true;
                    RepairFile();
                }
                else
                {
                    // A second failure stops all logging: later calls return at the Enabled check
                    // until a caller sets Enabled again.
                    Enabled = false;
                }
            }
        }
        #endregion
        #endregion
    }
}
