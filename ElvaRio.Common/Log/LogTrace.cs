/*
 * Appends timestamped log lines to ElvaRio.log in the program's base directory. Each public method
 * passes a level tag (ERROR, DEBUG or INFO) to Write, which formats one line and appends it under
 * a shared lock. I/O and access-denied failures are swallowed, so a locked or read-only log file
 * doesn't interrupt the caller. One error overload also shows the message in a box after it is
 * written.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ElvaRio.Common.Log
{
	/// <summary>
	/// Appends error, debug and info lines to ElvaRio.log beside the program.
	/// </summary>
	public static class LogTrace
	{
		private static readonly object _lock = new object();

		public static readonly string LogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ElvaRio.log");

		public static void WriteErrorLog(string className, string methodName, string message)
		{
			Write("ERROR", className, methodName, message);
		}

		public static void WriteErrorLog(string className, string methodName, string message, bool showMessage)
		{
			Write("ERROR", className, methodName, message);
			// The line is written before the box opens, so it is logged even while the modal box
			// waits for the user.
			if (showMessage)
				MessageBox.Show(message, className + "." + methodName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void WriteDebugLog(string className, string methodName, string message)
		{
			Write("DEBUG", className, methodName, message);
		}

		public static void WriteInfoLog(string className, string methodName, string message)
		{
			Write("INFO", className, methodName, message);
		}

		private static void Write(string level, string className, string methodName, string message)
		{
			// The line reads: local timestamp, [LEVEL], Class.Method:, the message, then a newline
			// of its own.
			string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}.{3}: {4}{5}", DateTime.Now, level, className, methodName, message, Environment.NewLine);
			lock (_lock)
			{
				try
				{
					File.AppendAllText(LogFilePath, line);
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
		}
	}
}
