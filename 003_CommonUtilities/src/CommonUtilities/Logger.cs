using System.Diagnostics;
using System.IO;
using System.Text;
using System;

namespace CommonUtilities
{
    /// <summary>
    /// Appends timestamped entries to a fixed log file under the user's Personal folder.
    /// </summary>
    public class Logger
    {
        static string DEF_LOGFILE_NAME = "mirinia.log";
        static public void writeInLogFile(string info)
        {
            BinaryWriter writer = null;
            FileStream fs = null;

            try
            {
                // The MIRINIA subfolder is not created here; if it is absent, opening the stream
                // throws and the entry is lost.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MIRINIA";
                path = path + "\\" + DEF_LOGFILE_NAME;

                // OpenOrCreate does not truncate, and moving Position to Length below makes each
                // call append.
                fs = new FileStream(path, FileMode.OpenOrCreate);

                fs.Position = fs.Length;

                // create BinaryWriter to write the file
                writer = new BinaryWriter(fs, Encoding.ASCII);

                // Write the date to the log file
                writer.Write(DateTime.Now.ToString().ToCharArray());
                writer.Write(Environment.NewLine.ToCharArray());
                writer.Write(info.ToCharArray());
                writer.Write(Environment.NewLine.ToCharArray());
                // write the log file                        
                writer.Flush();

            }
            catch (Exception exception)
            {
                // Failures are only traced, so logging never throws to the caller.
                Trace.WriteLine(exception.StackTrace);
            }
            finally
            {
                // close the writer and underlying file.
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }

                // Close the file
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }
    }
}
