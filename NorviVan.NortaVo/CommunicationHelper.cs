using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace NorviVan.NortaVo
{
    /// <summary>
    /// Shared validation and XML conversion used by the client service when building and reading
    /// messages.
    /// </summary>
    static class CommunicationHelper
    {
        #region Internal Methods

        /// <summary>
        /// Throws a NortaVoException for the first rule that fails: the address must parse, the
        /// port must be positive, and together they must form an IPEndPoint.
        /// </summary>
        internal static void CheckTcpIpAddress(string strIpAddress, int nPortNumber)
        {
            IPAddress ipAddress;

            if (!IPAddress.TryParse(strIpAddress, out ipAddress))
            {
                throw new NortaVoException(string.Format(CultureInfo.CurrentCulture,
                    "A specified IP address ({0}) is not in valid format.", strIpAddress));
            }
            else if (nPortNumber <= 0)
            {
                throw new NortaVoException(string.Format(CultureInfo.CurrentCulture,
                    "Destination port number ({0}) provided cannot be less than or equal to 0.", nPortNumber));
            }
            else
            {
                try
                {
                    // The endpoint is built only to trigger the framework's range check, for
                    // example for ports above 65535; the object itself is discarded.
                    new IPEndPoint(ipAddress, nPortNumber);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    throw new NortaVoException("Provided IP endpoint address and TCP port are out of range.");
                }
            }
        }

        /// <summary>
        /// Turns a message object into XML text, with any serializer failure rethrown as a
        /// NortaVoException.
        /// </summary>
        internal static string Serialize(object oMessage)
        {
            string strMessage = string.Empty;
            XmlSerializer xmlSerializer;

            try
            {
                // The type comes from the runtime object, so generic command wrappers serialize
                // with their concrete command type. A null message throws here and is rethrown as
                // a NortaVoException.
                xmlSerializer = new XmlSerializer(oMessage.GetType());
            }
            catch (Exception ex)
            {
                throw new NortaVoException(ex.Message);
            }

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix and namespace stops the serializer from adding the default xsi and
            // xsd declarations to the root element.
            ns.Add(String.Empty, String.Empty);

            XmlWriterSettings settings = new XmlWriterSettings();
            try
            {
                // The writer encodes with this code page, so the XML declaration also names it.
                settings.Encoding = Encoding.GetEncoding("iso-8859-1");
            }
            catch (ArgumentException)
            {
                throw new NortaVoException("The code page 'iso-8859-1' is not supported by the underlying platform.");
            }

            using (MemoryStream ms = new MemoryStream())
            {
                // The writer must be disposed before the stream is read so that all buffered
                // output is flushed.
                using (XmlWriter writer = XmlWriter.Create(ms, settings))
                {
                    try
                    {
                        xmlSerializer.Serialize(writer, oMessage, ns);
                    }
                    catch (InvalidOperationException iox)
                    {
                        throw new NortaVoException(
                            string.Format(CultureInfo.CurrentCulture,
                                "An error occurred during serialization of {0} message type:", oMessage.GetType().Name) +
                            System.Environment.NewLine + iox.Message);
                    }
                }

                // The bytes are read only after the inner using block has closed the writer, and
                // decoded with the code page they were written in.
                strMessage = settings.Encoding.GetString(ms.ToArray());
            }

            return strMessage;
        }

        /// <summary>
        /// Reads one message of the given type from the reader's current element. The element name
        /// must match the root name the type declares.
        /// </summary>
        internal static TMessageType Deserialize<TMessageType>(XmlReader reader)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TMessageType));

            object oObject;
            try
            {
                oObject = xmlSerializer.Deserialize(reader);
            }
            catch (InvalidOperationException iox)
            {
                // The reader's current element name goes into the error text to identify which
                // message failed.
                throw new NortaVoException(
                    string.Format(CultureInfo.CurrentCulture,
                        "An error occurred during deserialization of {0} message:", reader.Name) +
                    System.Environment.NewLine + iox.Message);
            }

            return (TMessageType)oObject;
        }

        #endregion // Internal Methods
    }
}
