/*
 * Saves and loads a settings object as an XML file through XmlSerializer. Both methods are static,
 * keep the file open only during the call, close it in a finally block, and pass any exception on
 * to the caller.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace MIRINIA.FS5200
{
    public sealed class FS5200Serializer
    {
        public static void serializeData(string fileName, FS5200Settings settings)
        {
            StreamWriter xmlWriter = null;
            XmlSerializer xmlSerializer = null;
            try
            {
                xmlSerializer = new XmlSerializer(typeof(FS5200Settings));
                // Passing false overwrites any existing file instead of appending to it.
                xmlWriter = new StreamWriter(fileName, false);
                xmlSerializer.Serialize(xmlWriter, settings);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Flushing and closing in finally releases the file even when serialization fails
                // partway through, which can leave a partly written file behind.
                if (xmlWriter != null)
                {
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }
            }

        }
        public static FS5200Settings readSerialSettings(string fileName)
        {
            FS5200Settings settings = null;
            XmlSerializer xmlSerializer = null;
            FileStream xmlReader = null;
            try
            {
                xmlSerializer = new XmlSerializer(typeof(FS5200Settings));
                FileInfo fileInfo = new FileInfo(fileName);
                // A missing file raises FileNotFoundException instead of returning a null settings
                // object.
                if (fileInfo.Exists)
                {
                    xmlReader = fileInfo.OpenRead();
                    settings = (FS5200Settings)xmlSerializer.Deserialize(xmlReader);
                }
                else
                {
                    throw new FileNotFoundException();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
            return settings;
        }
        /// <summary>
        /// The private constructor prevents instances from being created, since every member is
        /// static.
        /// </summary>
        private FS5200Serializer() { }
    }
}
