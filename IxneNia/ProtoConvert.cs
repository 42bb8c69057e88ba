/*
 * Converts between strings and bytes using two fixed encodings: Windows code page 1252, one byte
 * per character, and UTF-8.
 */
using System.Text;

namespace IxneNia
{
    public static class ProtoConvert
    {
        /// <summary>
        /// Debug.ProtoToString uses this to print byte-array fields as text.
        /// </summary>
        public static string Bytes2String(byte[] arrValue)
        {
            return Encoding.GetEncoding(1252).GetString(arrValue);
        }

        public static byte[] String2Bytes(string strValue)
        {
            return Encoding.GetEncoding(1252).GetBytes(strValue);
        }

        public static string Bytes2StringUtf8(byte[] arrValue)
        {
            return Encoding.UTF8.GetString(arrValue);
        }

        public static byte[] String2BytesUtf8(string strValue)
        {
            return Encoding.UTF8.GetBytes(strValue);
        }
    }
}
