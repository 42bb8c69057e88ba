/*
 * Reassembles framed messages from a stream of received byte chunks. AddData appends each chunk to
 * a growing buffer under a lock and then runs FindMessage. FindMessage repeatedly scans from the
 * buffer's start for one of five three-byte markers, hands the match to a type-specific parser,
 * and trims the consumed frame off the front so the next scan starts again at index zero. Complete
 * frames whose trailing XOR byte matches become SMessage values in a queue; incomplete frames stay
 * in the buffer until more data arrives. Callers check IsNewMessagePresent, then use
 * GetMessageType or GetMessage to drain the queue in arrival order.
 */
using AlbezaLogNET10;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace AlbezaTcpIpMsgClient20
{
    public class Chopper
    {
        /// <summary>
        /// Unconsumed received bytes, or null when nothing is pending. SetBuffers cuts each parsed
        /// frame, and any bytes before its marker, off the front.
        /// </summary>
        private byte[] m_byteBuffer;
        /// <summary>
        /// Parsed messages waiting for the caller, oldest first.
        /// </summary>
        private Queue<SMessage> m_queMessage = new Queue<SMessage>();
        /// <summary>
        /// Guards the buffer, the queue and the encoding in Reset, SetEncodingXMLTransceiver and
        /// AddData.
        /// </summary>
        private Object m_csMembers = new object();
        /// <summary>
        /// Decodes XML payloads only; the identifier in binary frames is always decoded as ASCII.
        /// </summary>
        private System.Text.Encoding m_Encoding = System.Text.Encoding.ASCII;

        public Chopper()
        {
            Reset();
        }

        /// <summary>
        /// Drops any partial frame and every queued message the caller has not yet taken.
        /// </summary>
        public void Reset()
        {
            lock (m_csMembers)
            {
                m_byteBuffer = null;
                m_queMessage.Clear();
            }
        }

        /// <summary>
        /// Affects only XML frames parsed after this call; messages already queued keep their
        /// decoded strings. The encoding must not be null, since its EncodingName is read for the
        /// log line.
        /// </summary>
        public void SetEncodingXMLTransceiver(System.Text.Encoding encoding)
        {
            lock (m_csMembers)
            {
                m_Encoding = encoding;
                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'i', "Setting XML Transceiver to " + encoding.EncodingName);
            }
        }

        /// <summary>
        /// Appends the first nSize bytes of byteDataToAdd and immediately parses every complete
        /// frame now present. A null array or an nSize of zero or less is ignored, and an nSize
        /// larger than the array makes Array.Copy throw. Example: 5 pending bytes plus nSize 8 give
        /// a 13-byte buffer, with the new bytes at offsets 5 to 12.
        /// </summary>
        public void AddData(byte[] byteDataToAdd, int nSize)
        {
            lock (m_csMembers)
            {
                if (null != byteDataToAdd && nSize > 0)
                {
                    Int32 nSizeTempBuffer = null == m_byteBuffer ? 0 : m_byteBuffer.GetLength(0);
                    byte[] byteTempBuffer = new byte[nSize + nSizeTempBuffer];
                    byteTempBuffer.Initialize();

                    // Copy existing data
                    if (null != m_byteBuffer)
                    {
                        m_byteBuffer.CopyTo(byteTempBuffer, 0);
                        m_byteBuffer.Initialize();
                    }
                    // Copy new data
                    Array.Copy(byteDataToAdd, 0, byteTempBuffer, nSizeTempBuffer, nSize);

                    m_byteBuffer = byteTempBuffer;

                    // Parsing runs inside the lock, so a concurrent AddData cannot change the
                    // buffer while frames are cut out of it.
                    FindMessage();
                }
            }
        }

        /// <summary>
        /// Loops until a parser sets bDone, which means it needs more data or emptied the buffer,
        /// or until no marker remains. The loop condition requires more than three bytes in the
        /// buffer, so a buffer of three bytes or fewer is left unscanned.
        /// </summary>
        private void FindMessage()
        {
            Int32 nIndex = 0;
            eMessageType eMsgType = eMessageType.MSG_TYPE_UNKNOWN;
            bool bDone = false;
            bool bFoundStartOfMessage = false;

            while (false == bDone && nIndex < (m_byteBuffer.GetLength(0) - 3))
            {
                // FindStartOfMessage moves nIndex onto the marker; the bytes it skips are dropped
                // once the parser trims the buffer past that frame.
                if ((bFoundStartOfMessage = FindStartOfMessage(ref nIndex, ref eMsgType)) == true)
                {
                    switch (eMsgType)
                    {
                        case eMessageType.MSG_TYPE_XML:
                            ReceiveXmlMessage(ref nIndex, ref bDone);
                            break;

                        case eMessageType.MSG_TYPE_BIN:
                            ReceiveBinaryMessage(eMsgType, ref nIndex, ref bDone);
                            break;

                        case eMessageType.MSG_TYPE_FAX:
                            ReceiveBinaryMessage(eMsgType, ref nIndex, ref bDone);
                            break;

                        case eMessageType.MSG_TYPE_PRB:
                            ReceiveProtoBufferMessage(eMsgType, ref nIndex, ref bDone);
                            break;

                        case eMessageType.MSG_TYPE_ALV:
                            ReceiveAliveMessage(eMsgType, ref nIndex, ref bDone);
                            break;
                    }

                    // A parser that lets the loop continue has already trimmed the consumed bytes,
                    // so the next marker search restarts at the buffer's front.
                    nIndex = 0;
                }
                else
                {
                    // No marker was found, so the bytes are kept as they are; a marker split
                    // across two AddData calls is still found once its remaining bytes arrive.
                    bDone = true;
                }
            }
        }

        /// <summary>
        /// A keep-alive frame is only the three marker bytes, with no payload. It is consumed and
        /// queued only when at least one more byte follows it; if the marker ends the buffer, bDone
        /// is set and the bytes wait for the next AddData. Example: a marker at 2 in an 8-byte
        /// buffer leaves bytes 5 to 7 as the new buffer.
        /// </summary>
        private void ReceiveAliveMessage(eMessageType eMsgType, ref Int32 nIndex, ref bool bDone)
        {
            if ((nIndex + 3) < m_byteBuffer.GetLength(0))
            {
                if (m_byteBuffer.GetLength(0) - (nIndex + 3) != 0)
                {
                    SetBuffers((nIndex + 3), m_byteBuffer.GetLength(0) - (nIndex + 3));

                    SMessage sMessage = new SMessage();
                    sMessage.m_eMsgType = eMsgType;
                    sMessage.m_nPayloadSize = 0;
                    sMessage.m_arrPayload = null;

                    m_queMessage.Enqueue(sMessage);
                }
                else
                {
                    bDone = true;
                    m_byteBuffer = null;
                }
            }
            else
            {
                bDone = true;
            }
        }

        /// <summary>
        /// Frame layout from the marker: three marker bytes, a one-byte proto id, four bytes that
        /// are not read, an Int32 size in BitConverter's machine byte order, the payload, then one
        /// XOR byte over the payload. Example: size 10 at nIndex 0 needs 3+1+4+4+10+1 = 23 bytes
        /// and keeps whatever follows offset 22.
        /// </summary>
        private void ReceiveProtoBufferMessage(eMessageType eMsgType, ref Int32 nIndex, ref bool bDone)
        {
            // 4 bytes for size
            if ((nIndex + 3 + 1 + 4 + 4) < m_byteBuffer.GetLength(0))
            {
                // The long cast in the length check below keeps a size near Int32.MaxValue from
                // wrapping the sum past the buffer length.
                Int32 nSizeData = BitConverter.ToInt32(m_byteBuffer, nIndex + 3 + 1 + 4);

                // A negative size cannot describe a frame, so SkipHeader discards just the marker
                // and scanning resumes after it.
                if (nSizeData < 0)
                {
                    SkipHeader(nIndex, ref bDone);
                }
                else if (((long)nIndex + 3 + 1 + 4 + 4 + nSizeData + 1) <= m_byteBuffer.GetLength(0))
                {
                    byte byProto = m_byteBuffer[nIndex + 3];
                    byte byXOR = m_byteBuffer[nIndex + 3 + 1 + 4 + 4 + nSizeData];

                    byte byXORCalculated = 0;
                    for (UInt32 i = 0; i < nSizeData; i++)
                    { byXORCalculated ^= m_byteBuffer[nIndex + 3 + 1 + 4 + 4 + i]; }

                    // On an XOR mismatch nothing is queued, but the frame is still trimmed below,
                    // so a corrupted frame is dropped rather than rescanned.
                    if (byXORCalculated == byXOR)
                    {
                        SMessage sMessage = new SMessage();
                        sMessage.m_eMsgType = eMsgType;
                        sMessage.m_byProtoId = byProto;
                        sMessage.m_nPayloadSize = nSizeData;
                        sMessage.m_arrPayload = new byte[nSizeData];
                        Array.Copy(m_byteBuffer, nIndex + 3 + 1 + 4 + 4, sMessage.m_arrPayload, 0, nSizeData);

                        m_queMessage.Enqueue(sMessage);
                    }

                    // Bytes after the XOR byte become the new buffer; an exact fit empties the
                    // buffer and ends the loop.
                    if (m_byteBuffer.GetLength(0) - (nIndex + 3 + 1 + 4 + 4 + nSizeData + 1) != 0)
                    {
                        SetBuffers((nIndex + 3 + 1 + 4 + 4 + nSizeData + 1), m_byteBuffer.GetLength(0) - (nIndex + 3 + 1 + 4 + 4 + nSizeData + 1));
                    }
                    else
                    {
                        bDone = true;
                        m_byteBuffer = null;
                    }
                }
                else
                {
                    // The payload is incomplete, so everything, header included, is kept until
                    // more data arrives.
                    bDone = true;
                }
            }
            else
            {
                bDone = true;
            }
        }

        /// <summary>
        /// Frame layout: three marker bytes, an Int32 size, that many bytes of text in m_Encoding,
        /// then one XOR byte over those text bytes. Example: size 5 at nIndex 0 spans 3+4+5+1 = 13
        /// bytes, with the XOR byte at offset 12.
        /// </summary>
        private void ReceiveXmlMessage(ref Int32 nIndex, ref bool bDone)
        {
            // 4 bytes for size
            if ((nIndex + 3) + 4 < m_byteBuffer.GetLength(0))
            {
                Int32 nSizeData = BitConverter.ToInt32(m_byteBuffer, nIndex + 3);

                if (nSizeData < 0)
                {
                    SkipHeader(nIndex, ref bDone);
                }
                else if (((long)nIndex + 3 + 4 + nSizeData + 1) <= m_byteBuffer.GetLength(0))
                {
                    string strMessage = "";
                    // The thread already holds this lock from AddData, and C# locks are
                    // re-entrant, so this nested lock does not block.
                    lock(m_csMembers)
                    {
                        strMessage = m_Encoding.GetString(m_byteBuffer, nIndex + 3 + 4, nSizeData);
                    }

                    byte byXOR = m_byteBuffer[nIndex + 3 + 4 + nSizeData];

                    byte byXORCalculated = 0;
                    for (UInt32 i = 0; i < nSizeData; i++)
                    { byXORCalculated ^= m_byteBuffer[nIndex + 3 + 4 + i]; }

                    if (byXORCalculated == byXOR)
                    {
                        SMessage sMessage = new SMessage();
                        sMessage.m_eMsgType = eMessageType.MSG_TYPE_XML;
                        sMessage.m_strXmlMessage = strMessage;

                        m_queMessage.Enqueue(sMessage);
                    }

                    if (m_byteBuffer.GetLength(0) - (nIndex + 3 + 4 + nSizeData + 1) != 0)
                    {
                        SetBuffers((nIndex + 3 + 4 + nSizeData + 1), m_byteBuffer.GetLength(0) - (nIndex + 3 + 4 + nSizeData + 1));
                    }
                    else
                    {
                        bDone = true;
                        m_byteBuffer = null;
                    }
                }
                else
                {
                    bDone = true;
                }
            }
            else
            {
                bDone = true;
            }
        }

        /// <summary>
        /// Shared by the BIN and FAX markers. Layout: three marker bytes, an Int32 id length, the
        /// id as ASCII, an Int32 data length, the data, then one XOR byte over the id and data
        /// bytes but not the length fields. Example: id length 2 and data length 6 at nIndex 0 span
        /// 3+4+2+4+6+1 = 20 bytes, with the XOR byte at offset 19.
        /// </summary>
        private void ReceiveBinaryMessage(eMessageType eMsgType, ref Int32 nIndex, ref bool bDone)
        {
            // 4 bytes for size
            if ((nIndex + 3) + 4 < m_byteBuffer.GetLength(0))
            {
                Int32 nSizeString = BitConverter.ToInt32(m_byteBuffer, nIndex + 3);
                if (nSizeString < 0)
                {
                    SkipHeader(nIndex, ref bDone);
                }
                else if (((long)nIndex + 3 + 4 + nSizeString + 4) < m_byteBuffer.GetLength(0))
                {
                    // The preceding check proved that all four bytes of this second length field
                    // lie inside the buffer.
                    Int32 nSizeData = BitConverter.ToInt32(m_byteBuffer, nIndex + 3 + 4 + nSizeString);

                    // SkipHeader discards only the marker here, so the id and length bytes are
                    // scanned again for markers.
                    if (nSizeData < 0)
                    {
                        SkipHeader(nIndex, ref bDone);
                    }
                    else if (((long)nIndex + 3 + 4 + nSizeString + 4 + nSizeData + 1) <= m_byteBuffer.GetLength(0))
                    {
                        string strId = System.Text.Encoding.ASCII.GetString(m_byteBuffer, nIndex + 3 + 4, nSizeString);

                        byte byXOR = m_byteBuffer[nIndex + 3 + 4 + nSizeString + 4 + nSizeData];

                        byte byXORCalculated = 0;
                        for (UInt32 i = 0; i < nSizeString; i++)
                        { byXORCalculated ^= m_byteBuffer[nIndex + 3 + 4 + i]; }
                        for (UInt32 i = 0; i < nSizeData; i++)
                        { byXORCalculated ^= m_byteBuffer[nIndex + 3 + 4 + nSizeString + 4 + i]; }

                        if (byXORCalculated == byXOR)
                        {
                            SMessage sMessage = new SMessage();
                            sMessage.m_eMsgType = eMsgType;
                            sMessage.m_strId = strId;
                            sMessage.m_nPayloadSize = nSizeData;
                            sMessage.m_arrPayload = new byte[nSizeData];
                            // The payload is copied into its own array, so later trims of
                            // m_byteBuffer leave the queued message unchanged.
                            for (int i = 0; i < nSizeData; i++)
                            {
                                sMessage.m_arrPayload[i] = m_byteBuffer[nIndex + 3 + 4 + nSizeString + 4 + i];
                            }

                            m_queMessage.Enqueue(sMessage);
                        }

                        if (m_byteBuffer.GetLength(0) - (nIndex + 3 + 4 + nSizeString + 4 + nSizeData + 1) != 0)
                        {
                            SetBuffers((nIndex + 3 + 4 + nSizeString + 4 + nSizeData + 1), m_byteBuffer.GetLength(0) - (nIndex + 3 + 4 + nSizeString + 4 + nSizeData + 1));
                        }
                        else
                        {
                            bDone = true;
                            m_byteBuffer = null;
                        }
                    }
                    else
                    {
                        bDone = true;
                    }
                }
                else
                {
                    bDone = true;
                }
            }
            else
            {
                bDone = true;
            }
        }

        /// <summary>
        /// Discards the three marker bytes at nIndex, plus anything before them, and keeps the rest
        /// for rescanning. When nothing follows, the buffer is cleared and the loop stops.
        /// </summary>
        private void SkipHeader(Int32 nIndex, ref bool bDone)
        {
            if (m_byteBuffer.GetLength(0) - (nIndex + 3) != 0)
            {
                SetBuffers((nIndex + 3), m_byteBuffer.GetLength(0) - (nIndex + 3));
            }
            else
            {
                bDone = true;
                m_byteBuffer = null;
            }
        }

        /// <summary>
        /// Replaces the buffer with the nSizeTempBuffer bytes that start at nEndOfMessage. Callers
        /// pass the buffer length minus nEndOfMessage, so the copy runs exactly to the end;
        /// example: a 30-byte buffer with nEndOfMessage 23 keeps 7 bytes.
        /// </summary>
        private void SetBuffers(Int32 nEndOfMessage, Int32 nSizeTempBuffer)
        {
            byte[] byteTempBuffer = new byte[nSizeTempBuffer];
            byteTempBuffer.Initialize();
            Array.Copy(m_byteBuffer, nEndOfMessage, byteTempBuffer, 0, nSizeTempBuffer);
            m_byteBuffer.Initialize();
            m_byteBuffer = byteTempBuffer;
        }

        /// <summary>
        /// Moves nIndex forward one byte at a time until the three bytes there match one of the
        /// five markers, and sets eMsgType to the matching type. On a hit nIndex points at the
        /// marker's first byte; with no hit it returns false and nIndex stops at the buffer length
        /// minus two.
        /// </summary>
        private bool FindStartOfMessage(ref Int32 nIndex, ref eMessageType eMsgType)
        {
            bool bFound = false;
            while (nIndex + 2 < m_byteBuffer.GetLength(0) && false == bFound)
            {
                if (m_byteBuffer[nIndex] == 0x58 && m_byteBuffer[nIndex + 1] == 0x4D && m_byteBuffer[nIndex + 2] == 0x4C)
                {
                    bFound = true;
                    eMsgType = eMessageType.MSG_TYPE_XML;
                }
                else if (m_byteBuffer[nIndex] == 0x42 && m_byteBuffer[nIndex + 1] == 0x49 && m_byteBuffer[nIndex + 2] == 0x4E)
                {
                    bFound = true;
                    eMsgType = eMessageType.MSG_TYPE_BIN;
                }
                else if (m_byteBuffer[nIndex] == 0x46 && m_byteBuffer[nIndex + 1] == 0x41 && m_byteBuffer[nIndex + 2] == 0x58)
                {
                    bFound = true;
                    eMsgType = eMessageType.MSG_TYPE_FAX;
                }
                else if (m_byteBuffer[nIndex] == 0x50 && m_byteBuffer[nIndex + 1] == 0x52 && m_byteBuffer[nIndex + 2] == 0x42)
                {
                    bFound = true;
                    eMsgType = eMessageType.MSG_TYPE_PRB;
                }
                else if (m_byteBuffer[nIndex] == 0x41 && m_byteBuffer[nIndex + 1] == 0x4C && m_byteBuffer[nIndex + 2] == 0x56)
                {
                    bFound = true;
                    eMsgType = eMessageType.MSG_TYPE_ALV;
                }
                else
                {
                    nIndex++;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Call this before GetMessageType or GetMessage, because both read the queue head and
        /// Queue's Peek and Dequeue throw InvalidOperationException on an empty queue.
        /// </summary>
        public bool IsNewMessagePresent()
        {
            return m_queMessage.Count > 0;
        }

        public eMessageType GetMessageType()
        {
            return m_queMessage.Peek().m_eMsgType;
        }

        public SMessage GetMessage()
        {
            return m_queMessage.Dequeue();
        }

        /// <summary>
        /// Any value other than the five handled types, including MSG_TYPE_UNKNOWN, maps to
        /// UNKNOWN.
        /// </summary>
        public string GetMessageTypeAsString(eMessageType eType)
        {
            string strType = "UNKNOWN";
            switch (eType)
            {
                case eMessageType.MSG_TYPE_XML:
                    strType = "XML";
                    break;
                case eMessageType.MSG_TYPE_BIN:
                    strType = "BIN";
                    break;
                case eMessageType.MSG_TYPE_FAX:
                    strType = "FAX";
                    break;
                case eMessageType.MSG_TYPE_PRB:
                    strType = "PRB";
                    break;
                case eMessageType.MSG_TYPE_ALV:
                    strType = "ALV";
                    break;
            }
            return strType;
        }
    }
}
