/*
 * Validates an IP address and port, and turns messages into protobuf-net byte arrays and back.
 * Failures surface as CTIServiceException, so callers catch one exception type; a round trip needs
 * the same TMessageType on both sides.
 */
using System;
using System.IO;
using System.Globalization;
using System.Net;
using ProtoBuf;

namespace NorviVan.CTIServiceAdapter
{
    /// <summary>
    /// The helper class that provides user with a set of static method that helps an interaction 
    /// with Comm.Server.
    /// </summary>
    internal static class CommunicationHelper
    {
        /// <summary>
        /// Checks the validity of TCP/IP address and port.
        /// </summary>
        internal static void CheckTcpIpAddress(string strIpAddress, int nPortNumber)
        {
            IPAddress oIpAddress;

            if (!IPAddress.TryParse(strIpAddress, out oIpAddress))
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture
                    , "A specified IP address ({0}) is not in valid format.", strIpAddress));
            }

            // Port 0 or a negative port is rejected here, before the endpoint check below.
            if (nPortNumber <= 0)
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture
                    , "Destination port number ({0}) provided cannot be less than or equal to 0.", nPortNumber));
            }

            try
            {
                // The endpoint is built only to test the port's upper bound: IPEndPoint throws
                // ArgumentOutOfRangeException above 65535, so port 70000 passes the check above
                // but fails here.
                IPEndPoint oEndPoint = new IPEndPoint(oIpAddress, nPortNumber);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new CTIServiceException("Provided IP endpoint address and TCP port are out of range.");
            }
        }

        /// <summary>
        /// Serializes the specified model into array of byte.
        /// </summary>
        internal static byte[] Serialize<TMessageType>(TMessageType oMessage)
        {
            byte[] arrSerializedBytes = null;
            using (MemoryStream stmrOut = new MemoryStream())
            {
                try
                {
                    Serializer.Serialize(stmrOut, oMessage);
                    // After writing, Position equals the number of bytes produced. GetBuffer
                    // returns the whole internal buffer, which can be longer, so only that many
                    // bytes are copied: 10 bytes written into a 256-byte buffer give a 10-byte
                    // array.
                    arrSerializedBytes = new byte[stmrOut.Position];
                    var arrBuff = stmrOut.GetBuffer();
                    Array.Copy(arrBuff, arrSerializedBytes, arrSerializedBytes.Length);
                }
                catch (Exception exExceptionHappened)
                {
                    // Only the message is carried over; the inner exception's type and stack trace
                    // are not kept.
                    throw new CTIServiceException(exExceptionHappened.Message);
                }
            }

            return arrSerializedBytes;
        }

        /// <summary>
        ///  Deserializes the binary encoded data to a specific model type.
        /// </summary>
        internal static TMessageType Deserialize<TMessageType>(byte[] arrBytes)
        {
            TMessageType oConvertedModelType = default(TMessageType);
            // A null array makes this constructor throw ArgumentNullException outside the try, so
            // that case is not wrapped in CTIServiceException.
            using (MemoryStream stmIn = new MemoryStream(arrBytes))
            {
                try
                {
                    oConvertedModelType = Serializer.Deserialize<TMessageType>(stmIn);
                }
                catch (Exception exExceptionHappened)
                {
                    throw new CTIServiceException(exExceptionHappened.Message);
                }
            }

            return oConvertedModelType;
        }
    };
}
