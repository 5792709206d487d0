/*
 * Appends timestamped lines to a log file, filtered by a bit mask of levels. Each public Info,
 * Debug, Warn or Error call tests its own bit against LOG_LEVEL and, if the bit is set, passes
 * through Write, which formats the line and hands it to writeMessage; a shared lock there
 * serializes access to the file. The first read of LOG_LEVEL runs InitLogging. InitLogging trims
 * an oversized file, takes the level from the registry and points Filename at a file in the temp
 * folder; until then Filename keeps its default. Newline writes straight to the file without any
 * level check.
 */
namespace EPortoCoreLib.Classes
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;

    public class Log
    {
        /// <summary>
        /// Default target only until InitLogging succeeds and replaces it with the temp-folder
        /// file. A null or empty name makes writeMessage drop every message.
        /// </summary>
        private static string filename = "eporto_2.log";
        /// <summary>
        /// Bit mask of enabled levels. It starts with only ERROR set and is overwritten by
        /// InitLogging.
        /// </summary>
        private static byte logLevel = ERROR;
        private static string regLogLevel = string.Empty;
        public static string RegLogLevel
        {
            get
            {
                // The registry value is cached only when it is non-empty, so a missing or empty
                // LogLevel is looked up again on every read.
                if (string.IsNullOrEmpty(regLogLevel))
                {
                    regLogLevel = new RegistryWrapper().LoadStringAddin("LogLevel");
                }
                return regLogLevel;
            }
        }

        /// <summary>
        /// Shared by every writeMessage call, so appends from different threads do not interleave
        /// or collide on the open file.
        /// </summary>
        private static object thisLock = new object();
        /// <summary>
        /// Both InitLogging overloads set this even when they fail, so the lazy check in LOG_LEVEL
        /// triggers initialization only until the first call completes.
        /// </summary>
        private static bool initiated = false;
        public static string Filename
        {
            get { return filename; }
            set { filename = value; }
        }
        public static byte LOG_LEVEL
        {
            // The level set in the registry is read on the first use, not on the first write.
            get { if (!initiated) InitLogging(); return Log.logLevel; }
            set { Log.logLevel = value; }
        }
        /// <summary>
        /// Each level is one bit, so levels combine with |. For example WARN | ERROR is 3, and a
        /// call logs only when its own bit is set in LOG_LEVEL.
        /// </summary>
        public const byte ERROR = 1 << 0;
        public const byte WARN = 1 << 1;
        public const byte DEBUG = 1 << 2;
        public const byte INFO = 1 << 3;
        public const byte ALL = ERROR | WARN | DEBUG | INFO;
        public const byte NONE = 0;

        public Log() { }

        /// <summary>
        /// Logs only the name of the method that called Info(), found through the stack, for
        /// example Namespace.MainForm.OnLoad().
        /// </summary>
        public static void Info()
        {
            if ((Log.LOG_LEVEL & INFO) == 0) return;
            Log.Write("Info");
        }
        public static void Info(string message)
        {
            if ((Log.LOG_LEVEL & INFO) == 0) return;
            Log.Write("Info", message);
        }

        public static void Info(object sender, string message)
        {
            if ((Log.LOG_LEVEL & INFO) == 0) return;
            Log.Write("Info", sender, message);
        }

        public static void Debug()
        {
            if ((Log.LOG_LEVEL & DEBUG) == 0) return;
            Log.Write("Debug");
        }

        public static void Debug(string message)
        {
            if ((Log.LOG_LEVEL & DEBUG) == 0) return;
            Log.Write("Debug", message);
        }

        public static void Debug(object sender, string message)
        {
            if ((Log.LOG_LEVEL & DEBUG) == 0) return;
            Log.Write("Debug", sender, message);
        }

        public static void Warn(string message)
        {
            if ((Log.LOG_LEVEL & WARN) == 0) return;
            Log.Write("Warn", message);
        }

        public static void Warn(Exception ex)
        {
            if ((Log.LOG_LEVEL & WARN) == 0) return;
            // The text is "(target site) message stack trace" plus a newline. It goes through
            // Warn(string), which repeats the same WARN check.
            Warn(String.Format("({0}) {1} {2}\n", ex.TargetSite, ex.Message, ex.StackTrace));
        }

        public static void Error(object sender, string message)
        {
            if ((Log.LOG_LEVEL & ERROR) == 0) return;
            Log.Write("Error", sender, message);
        }

        public static void Error(Exception ex)
        {
            if ((Log.LOG_LEVEL & ERROR) == 0) return;
            Error(string.Format("({0}) {1} {2}\n", ex.TargetSite, ex.Message, ex.StackTrace));
        }

        public static void Error(string message)
        {
            if ((Log.LOG_LEVEL & ERROR) == 0) return;
            Log.Write("Error", message);
        }

        public static void Newline()
        {
            // Skips both the level mask and the lazy InitLogging, so a call made before
            // initialization writes the blank line to the default file name.
            writeMessage(Filename, "\n");
        }

        private static void Write(string logtype)
        {
            // In the new StackTrace, frame 0 is GetCallingMethod, 1 is this method and 2 is Info()
            // or Debug(). Passing 2, plus the 1 added there, selects frame 3: the method that
            // called Info() or Debug().
            Log.Write(logtype, Log.GetCallingMethod(2));
        }

        private static void Write(string type, object sender, string message)
        {
            // With a sender the text becomes TypeName.message, for example "MainForm.Loaded". With
            // a null sender it becomes ": Loaded".
            string senderType = sender != null ? sender.GetType().Name : String.Empty;
            Log.Write(type, String.Format("{0}{1}{2}", senderType, (!String.IsNullOrEmpty(senderType) ? "." : ": "), message));
        }

        private static void Write(string type, string message)
        {
            if (!initiated)
            {
                InitLogging();
            }

            DateTime now = DateTime.Now.ToLocalTime();
            // Line layout: the culture's short date, then hh:mm:ss.ffff, then [type], the message
            // and \n. Because hh is the 12-hour clock, morning and afternoon times look the same.
            string logMessage = String.Format("{0} {1} [{2}] {3}\n",
                                            now.ToShortDateString(),
                                            now.ToString("hh:mm:ss.ffff"),
                                            type,
                                            message);

            Log.writeMessage(Log.Filename, logMessage);
        }

        [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
        private static void writeMessage(string filename, string message)
        {
            // An empty name turns file output off: nothing is written and no dialog is shown.
            if (String.IsNullOrEmpty(filename))
            {
                return;
            }

            try
            {
                lock (thisLock)
                {
                    // let the stream only be open for the minimum amount of time
                    FileStream stream = new FileStream(filename, FileMode.Append);
                    // Append mode creates a missing file and writes at its end. Failures opening
                    // the file are caught by the outer handlers and failures while writing by the
                    // inner ones. Each shows a message box instead of throwing to the caller.
                    try
                    {
                        // Encoding.Default depends on the platform and system settings, so this
                        // code does not fix the file's encoding.
                        using (StreamWriter writer = new StreamWriter(stream, Encoding.Default))
                        {
                            writer.Write(message);
                            writer.Flush();
                        }
                    }

                    catch (ArgumentException)
                    {
                        MessageBox.Show("Could'nt write to file: " + filename);
                    }

                    catch (System.IO.IOException)
                    {
                        MessageBox.Show("Could'nt write to file: " + filename);
                    }

                    finally
                    {
                        // Disposing the writer has already closed the stream. This Close also
                        // covers the case where the StreamWriter constructor throws before the
                        // using block takes ownership.
                        stream.Close();
                    }
                }
            }

            catch (SecurityException secex)
            {
                MessageBox.Show(secex.Message, "Security Exception");
            }

            catch (System.IO.IOException)
            {
                MessageBox.Show("Could'nt write to file: " + filename);
            }

            catch (UnauthorizedAccessException)
            {
                MessageBox.Show("Could'nt write to file: " + filename);
            }
        }

        private static string GetCallingMethod(int frameLevel)
        {
            StackTrace stackTrace = new StackTrace();
            if (stackTrace.FrameCount > 0)
            {
                MethodBase method = stackTrace.GetFrame(frameLevel + 1).GetMethod();
                if (method != null)
                {
                    // ReflectedType can be null, for example for module-level methods. In that
                    // case the method falls through to an empty string.
                    Type decType = method.ReflectedType;
                    if (decType != null)
                    {
                        return String.Format("{0}.{1}()", decType.FullName, method.Name);
                    }
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// The file is trimmed before the level and file name are set, so a failure there leaves
        /// Filename unchanged and the level at NONE. Errors raised while Newline writes are handled
        /// inside writeMessage and never reach these catches.
        /// </summary>
        public static void InitLogging()
        {
            string file = Path.Combine(System.IO.Path.GetTempPath(), "Internetmarke.log");

            try
            {
                ResizeLogFile(file);
                LOG_LEVEL = EvaluateLogLevel();
                Filename = file;
                Newline();
            }

            catch (ArgumentException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (FileNotFoundException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (NotSupportedException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (IOException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (UnauthorizedAccessException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (SecurityException secex)
            {
                LOG_LEVEL = NONE;
            }

            // Reached on success and after every caught failure, so the lazy check does not retry
            // initialization.
            initiated = true;
        }

        /// <summary>
        /// Runs the same steps as InitLogging() but uses the caller's mask instead of reading the
        /// registry. For example, InitLogging(Log.ALL) enables all four levels (15).
        /// </summary>
        public static void InitLogging(byte level)
        {
            string file = Path.Combine(System.IO.Path.GetTempPath(), "Internetmarke.log");

            try
            {
                ResizeLogFile(file);
                LOG_LEVEL = level;
                Filename = file;
                Newline();
            }

            catch (ArgumentException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (FileNotFoundException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (NotSupportedException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (IOException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (UnauthorizedAccessException ex)
            {
                LOG_LEVEL = NONE;
            }

            catch (SecurityException secex)
            {
                LOG_LEVEL = NONE;
            }

            initiated = true;
        }

        private static byte EvaluateLogLevel()
        {
            // ERROR is set from the start and tokens only OR bits in, so ERROR is in every result.
            // Unknown tokens are ignored. "WARN|DEBUG" gives 1 | 2 | 4 = 7 and "ALL" gives 15.
            // Matching is case-sensitive and untrimmed, so " DEBUG" with a leading space adds
            // nothing.
            byte level = ERROR;
            string regLogLevel = Log.RegLogLevel;
            if (!string.IsNullOrEmpty(regLogLevel))
            {
                string[] logLevels = regLogLevel.Split('|');
                foreach (string logLevel in logLevels)
                {
                    switch (logLevel)
                    {
                        case "ALL": level |= Log.ALL;
                            break;
                        case "ERROR": level |= Log.ERROR;
                            break;
                        case "INFO": level |= Log.INFO;
                            break;
                        case "WARN": level |= Log.WARN;
                            break;
                        case "DEBUG": level |= Log.DEBUG;
                            break;
                        case "NONE": level |= Log.NONE;
                            break;
                    }
                }
            }

            else
            {
                level = Log.ERROR;
            }

            return level;
        }

        private static void ResizeLogFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                FileInfo logFileInfo = new FileInfo(fileName);

                // Files larger than 2 MiB (2,097,152 bytes) are truncated by recreating them with
                // a single empty line; read-only files are left alone. The size is checked only
                // when an InitLogging overload runs.
                if (!logFileInfo.IsReadOnly && logFileInfo.Length > (1024 * 1024 * 2))
                {
                    using (FileStream stream = new FileStream(fileName, FileMode.Create))
                    {
                        using (TextWriter writer = new StreamWriter(stream))
                        {
                            writer.WriteLine("");
                        }
                    }
                }
            }
        }
    }
}
