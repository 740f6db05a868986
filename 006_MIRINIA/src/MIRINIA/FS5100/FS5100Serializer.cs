/*
 * Saves an FS5100Settings object to an XML file and loads it back, using an XmlSerializer built
 * for that type. Its nested abstract central and line settings are handled through their
 * XmlInclude lists. Both methods close any file they opened in a finally block and let exceptions
 * reach the caller.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace MIRINIA.FS5100
{
    public sealed class FS5100Serializer
    {
        public static void serializeData(String fileName, FS5100Settings settings)
        {
            StreamWriter  writer = null;
            XmlSerializer serializer = null;
            try
            {
                serializer = new XmlSerializer(typeof(FS5100Settings));
                // Passing false means an existing file is replaced rather than appended to.
                writer = new StreamWriter(fileName, false);
                serializer.Serialize(writer, settings);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // writer is null when the StreamWriter constructor failed, so there is nothing to
                // flush or close.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        public static FS5100Settings readSerialSettings(String fileName)
        {
            XmlSerializer serializer = null;
            FileStream reader = null;
            FS5100Settings settings = null;
            try
            {
                serializer = new XmlSerializer(typeof(FS5100Settings));

                FileInfo fileInfo = new FileInfo(fileName);
                // A missing file raises FileNotFoundException rather than returning defaults, so
                // callers that want defaults must catch it.
                if (fileInfo.Exists)
                {
                    reader = fileInfo.OpenRead();
                    settings = (FS5100Settings)serializer.Deserialize(reader);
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
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return settings;
        }

        private FS5100Serializer()
        { }
    }
}
