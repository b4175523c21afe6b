/*
 * Appends exception details to a text log, MP3LisTaGo.errorlog, in the "MP3 LisTaGo" folder under
 * the user's application-data folder. Both overloads write a timestamped entry ending in a blank
 * line; the second adds a caller-supplied message before the exception fields.
 */
using System;
using System.IO;


namespace MP3LisTaGo
{
    static class ErrorLogging
    {
        public static void WriteToLog(Exception e)
        {
            // Any failure while logging is swallowed, so reporting an error never raises a new
            // exception to the caller.
            try
            {
                string strLogPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\MP3 LisTaGo";
                // Append mode keeps entries across runs; the folder is not created here, so if it
                // is missing the constructor throws and the entry is silently lost.
                TextWriter myWriter = new StreamWriter(strLogPath + @"\MP3LisTaGo.errorlog", true);
                myWriter.WriteLine("[New Entry at: " + DateTime.Now + "]");
                myWriter.WriteLine("Message = " + e.Message);
                myWriter.WriteLine("StackTrace = " + e.StackTrace);
                myWriter.WriteLine("Source = " + e.Source);
                myWriter.WriteLine("");
                myWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        public static void WriteToLog(Exception e,string message)
        {
            try
            {
                string strLogPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\MP3 LisTaGo";
                TextWriter myWriter = new StreamWriter(strLogPath + @"\MP3LisTaGo.errorlog", true);
                myWriter.WriteLine("[New Entry at: " + DateTime.Now + "]");
                myWriter.WriteLine("MP3LisTaGo message: " + message);
                myWriter.WriteLine("Message = " + e.Message);
                myWriter.WriteLine("StackTrace = " + e.StackTrace);
                myWriter.WriteLine("Source = " + e.Source);
                myWriter.WriteLine("");
                myWriter.Close();
            }
            catch (Exception)
            {
            }
        }
    }

}
