/*
 * Process-wide text logger that writes lines tagged with time of day, level, calling class and
 * method to log.txt beside the executing assembly, overwriting it when first created. The nested
 * class builds the single instance on first access to Log. All three levels are on or off together
 * from the loggerEnabled setting, and one shared lock serializes writes. Two static helpers render
 * characters or bytes as \xNN escapes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Dalrenex.Properties;

namespace Dalrenex.Backend
{
	// Logger class
	public sealed class Logger {
		private static readonly object LogLock = new object();

		#region Singleton pattern

		private Logger() {
			// read logger enabling from settings
			bool enabled = Properties.Settings.Default.loggerEnabled;
			// When disabled, every level flag stays false and _writer stays null. Each write method
			// returns before touching the writer.
			if (!enabled)
				return;

			// Debug enabled - enable all
			_debugEnabled = true;
			_infoEnabled = true;
			_errorEnabled = true;

			// Do real initialization
			string path = Assembly.GetExecutingAssembly().Location;
			string folder = Path.GetDirectoryName(path);

			// Open log file
			_writer = new StreamWriter(Path.Combine(folder, "log.txt"), false);
		}


		private class Nested {
			static Nested() { }
			/// <summary>
			/// The explicit static constructor in Nested keeps the instance from being built before
			/// Log is first read.
			/// </summary>
			internal static readonly Logger Instance = new Logger();
		}

		~Logger() {
			try {
				_debugEnabled = false;
				// The empty catch also absorbs a null _writer when logging was disabled.
				_writer.Close();
			} catch { }
		}

		#endregion

		public static Logger Log {
			get {
				return Nested.Instance;
			}
		}

		private string MakeLine(string log, string type) {
			// Get calling method name
			StackTrace st = new StackTrace();
			// Frame 0 is MakeLine and frame 1 is Debug, Info or Error, so frame 2 is the code that
			// called the logger.
			StackFrame sf = st.GetFrame(2);

			return DateTime.Now.TimeOfDay + " " + type + "> " +
			       sf.GetMethod().DeclaringType.Name + "(" + sf.GetMethod().Name + ")  >  " + log;
        }

		private bool _debugEnabled;
		private readonly bool _infoEnabled, _errorEnabled;
		private readonly StreamWriter _writer;

		public void Debug(string s) {
			if (!_debugEnabled)
				return;

			lock(LogLock) {
				_writer.WriteLine(MakeLine(s, "Debug"));
				// Flushing after each line keeps the file current even if the process ends
				// abruptly.
				_writer.Flush();
			}
		}
		
		public void Info(string s) {
			if (!_infoEnabled)
				return;
			lock(LogLock) {
				_writer.WriteLine(MakeLine(s, "Info"));
				_writer.Flush();
			}
		}
		
		public void Error(string s) {
			if (!_errorEnabled)
				return;
			lock (LogLock) {
				_writer.WriteLine(MakeLine(s, "Error"));
				_writer.Flush();
			}
		}

        public static string EscapeControlChars(string s)
        {
            var newString = "";
            foreach (var c in s)
            {
                if (Char.IsControl(c))
                {
                    // Only control characters are escaped, e.g. a newline becomes \x0A; all of
                    // them fit in a byte.
                    newString += string.Format("\\x{0:X2}", (byte)c);
                }
                else
                    newString += c;
            }
            return newString;
        }


        public static string ToAsciiCodes(byte[] bytes, int size)
        {
            var newString = "";
            // Every byte below size is escaped, printable or not, e.g. {0x41, 0x0D} gives
            // \x41\x0D; size must not exceed the array length.
            for(int i =0;i<size;i++)
            {
                newString += string.Format("\\x{0:X2}", bytes[i]);
            }
            return newString;
        }
	}
}
