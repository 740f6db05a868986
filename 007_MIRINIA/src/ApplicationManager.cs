/*
 * Loads and saves the fire-station dataset as XML, and holds static slots shared across the
 * program. getFireStations reads a file into a new FSDataSet and accepts changes so that loaded
 * rows count as unchanged; any read failure becomes FileNotFoundException. saveFireStations writes
 * the data and then accepts changes, rethrowing any failure as ApplicationException.
 */
namespace MIRINIA
{
	using System;
	using System.IO;
	using Cysatro.SerialPortSettings;

	/// <summary>
	/// Summary description for ApplicationManager.
	/// </summary>
	public class ApplicationManager
	{ 
         public static SerialSettings serSet;
         public static FSDataSet s_fds;
        public ApplicationManager()
		{

		}
        public static FSDataSet getFireStations(string file)
        {
            FSDataSet fds = new FSDataSet();
            try
            {
                fds.ReadXml(file);
                fds.AcceptChanges();
            }
            catch
            {
                throw new FileNotFoundException("File not found");
            }

            return fds;

        }

        public static void saveFireStations(FSDataSet ds, string file)
        {
            try
            {
                ds.WriteXml(file);
                ds.AcceptChanges();
            }
            catch
            {
                throw new ApplicationException("Error saving");
            }
        }
	}
}
