using System;
using System.IO;

namespace MP3ListagoWPF.Classes
{
	internal static class ErrorLogging
	{
		/// <summary>
		/// Appends one entry per call; any failure, even a null exception, is caught, so logging
		/// never throws.
		/// </summary>
		public static void WriteToLog(Exception e)
		{
			try
			{
				// Get the storage path used by the application
				string logpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
																	"MP3 LisTaGo");

				// Open a TextWriter in this user sotrage path, with the name "MP3LisTaGo.errorlog"
				TextWriter tw = new StreamWriter(Path.Combine(logpath, "MP3LisTaGo.errorlog"), true);
				// Local time, formatted by the current culture.
				tw.WriteLine("[New Entry at: " + DateTime.Now + "]");
				tw.WriteLine("Exception Message = " + e.Message);
				tw.WriteLine("Exception StackTrace = " + e.StackTrace);
				tw.WriteLine("Exception Source = " + e.Source);
				// A blank line separates entries.
				tw.WriteLine("");
				tw.Close();
			}
#pragma warning disable 168
			catch (Exception ex)
#pragma warning restore 168
			{
				// NOTE: something went wrong?!? Do not throw another exception...
			}
		}

		/// <summary>
		/// Same entry as above, with the caller's message after the timestamp.
		/// </summary>
		public static void WriteToLog(Exception e, string message)
		{
			try
			{
				// Get the storage path used by the application
				string logpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
																	"MP3 LisTaGo");

				// Open a TextWriter in this user sotrage path, with the name "MP3LisTaGo.errorlog"
				TextWriter tw = new StreamWriter(Path.Combine(logpath, "MP3LisTaGo.errorlog"), true);
				tw.WriteLine("[New Entry at: " + DateTime.Now + "]");
				tw.WriteLine("MP3LisTaGo message: " + message);
				tw.WriteLine("Exception Message = " + e.Message);
				tw.WriteLine("Exception StackTrace = " + e.StackTrace);
				tw.WriteLine("Exception Source = " + e.Source);
				tw.WriteLine("");
				tw.Close();
			}
#pragma warning disable 168
			catch (Exception ex)
#pragma warning restore 168
			{
				// NOTE: something went wrong?!? Do not throw another exception...
			}
		}
	}
}
