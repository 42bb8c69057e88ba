using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace SollaDor
{
	/// <summary>
	/// Message type.
	/// </summary>
	public enum eMessageType
	{
		MSG_TYPE_UNKNOWN,
		MSG_TYPE_XML,
		MSG_TYPE_BIN,
		MSG_TYPE_FAX
	}

	/// <summary>
	/// Message container.
	/// </summary>
	public	struct SMessage
	{
		public eMessageType m_MsgType;		//Message type.
		//Binary specific data.
		public byte[] m_payload;			//Stores binary data.
		public int m_nPayloadSize;			//Stores binary payload size.
		public string m_strId;				//Stores binary ID.
		//Xml Specific data.
		public string m_strXmlMessage;		//Xml encoded message.
	};
	
	/// <summary>
	/// Rebuilds frames from a TCP byte stream that may split or join frames. Bytes are kept until a
	/// full frame is there. Frames are found by scanning for "XML", "BIN" or "FAX", and bytes
	/// before a tag are dropped.
	/// </summary>
	public class Chopper
	{
		/// <summary>
		/// Null means there is no pending data. FindMessage is only called after this has been set
		/// to a non-empty array.
		/// </summary>
		private byte[] m_byteBuffer;			//This is the temp buffer. This buffer is stores all
												//the messages which not have been delivered to caller
												//because not enought data are collected jet.
		private Queue<SMessage> m_queMessage = new Queue<SMessage>();	//All decoded messages are stored here.
		/// <summary>
		/// Guards the buffer in Reset and AddData. The queue accessors below take no lock, so
		/// callers rely on the client's own lock to keep them ordered.
		/// </summary>
		private object m_csMembers = new object();	//Critical section for access to member variables.

		/// <summary>
		/// Constructor
		/// </summary>
		public Chopper()
	    {
            Reset();
        }

		/// <summary>
		/// Reset all messages.
		/// </summary>
        public void Reset()
        {
	        lock (m_csMembers)	//Enter critical section for accessing member variables.
	        {
                m_byteBuffer = null;
                m_queMessage.Clear();
	        }
        }

		/// <summary>
		/// Add received data to the internal pool.
		/// This function takes the received raw data, add them to the internal 
		/// message pool and triggers the function to convert them to messages.
		/// </summary>
		/// <param name="byteDataToAdd">Received data.</param>
		/// <param name="nSize">Count of received data in bytes.</param>
		public void AddData(byte[] byteDataToAdd, int nSize)
		{
			int nPrevouisSize;
			byte[] byteNewData;

			lock (m_csMembers)	//Enter critical section.
			{
				//Check if valid data are present and size greater then 0.
				if (null != byteDataToAdd)
				{
					if (nSize > 0)
					{
						//Get current buffer size.
						nPrevouisSize = (m_byteBuffer == null ? 0 : m_byteBuffer.GetLength(0));
						//Allocate space fpr new data.
						byteNewData = new byte[nSize + nPrevouisSize];
						// The new array is already zeroed. Initialize does nothing for byte[]
						// here, and the copies below fill it completely.
						byteNewData.Initialize();
						//Copy previous data only if previous buffer is present.
						if (m_byteBuffer != null)
						{
							m_byteBuffer.CopyTo(byteNewData, 0);
							m_byteBuffer.Initialize();//Clear to save memory.
						}
						//Copy new data to the end of the temp buffer.
						Array.Copy(byteDataToAdd, 0, byteNewData, nPrevouisSize, nSize);
						//Store temp buffer.
						m_byteBuffer = byteNewData;
						//Try to find a valid message in the temp buffer.
						FindMessage();
					}
				}
			}//Leave critical section.
		}
        
		/// <summary>
		/// Find a valid message in the temp buffer.
		/// </summary>
		private void FindMessage()
		{
			int		i				= 0;			//Index to current position in temp buffer.
			eMessageType	MsgType = eMessageType.MSG_TYPE_UNKNOWN; //Temp type.
			bool	bDone			= false;		//Not finished jet.
			bool	bFoundHeader	= false;		//No header found jet.

			//As long as not finished and end of buffer is not reached.
			while (bDone == false && i < (m_byteBuffer.GetLength(0) - 3))
			{
				//Check for packet header.
				bFoundHeader = FindStartOfMessage(ref i, ref MsgType);

				//Possible message head found.
				if (bFoundHeader == true)
				{
					//Handle specific message types.
					switch (MsgType)
					{
						case eMessageType.MSG_TYPE_XML:
							ReceiveXmlMessage(ref i, ref bDone);
							break;
						case eMessageType.MSG_TYPE_BIN:
							ReceiveBinaryMessage(MsgType, ref i, ref bDone);
							break;
						case eMessageType.MSG_TYPE_FAX:
							ReceiveBinaryMessage(MsgType, ref i, ref bDone);
							break;
					}
                    
					//Reset index
					i = 0;
				}
				else
				{
					//No more messages in the temp buffer.
					bDone = true;
				}
			}
		}

		private void ReceiveXmlMessage(ref int nIndex, ref bool bDone)
		{
			//Header + data length.
			if (nIndex + 3 + 4 < m_byteBuffer.GetLength(0))
			{
				//Calc operational value size.
				int nOprerateValueSize = BitConverter.ToInt32(m_byteBuffer, nIndex + 3);
				//A negative length is not a valid message -> skip this header.
				if (nOprerateValueSize < 0)
				{
					// A negative length would make the bounds checks below meaningless. Dropping
					// only the 3 tag bytes lets the scan go on to find a later frame.
					SkipHeader(nIndex, ref bDone);
					return;
				}
				//Check for sufficiantl data.
				if ((long)nIndex + 3 + 4 + nOprerateValueSize + 1 <= m_byteBuffer.GetLength(0))
				{
					//Fetch op-value.
					String strXmlMessage = Encoding.ASCII.GetString(m_byteBuffer, nIndex + 3 + 4, nOprerateValueSize);
					//Fetch checksum.
					byte byteChecksum = m_byteBuffer[nIndex + 3 + 4 + nOprerateValueSize];

					//Calc checksum.
					byte byteCalcedChecksum = 0;
					for (uint i = 0; i < nOprerateValueSize; i++)
						byteCalcedChecksum ^= m_byteBuffer[nIndex + 3 + 4 + i];

					//If checksum check was OK-> store message.
					if (byteCalcedChecksum == byteChecksum)
					{
						SMessage NewMsg = new SMessage();
						NewMsg.m_MsgType = eMessageType.MSG_TYPE_XML;
						NewMsg.m_strXmlMessage = strXmlMessage;
						m_queMessage.Enqueue(NewMsg);
					}

					//Remove message from buffer only if message data was complete.
					if (m_byteBuffer.GetLength(0) -	(nIndex + 3 + 4 + nOprerateValueSize + 1) > 0)
					{
						//There is one or more messages in buffer.
						//Store end of last message as new index to next start of message.
						SetBuffers(nIndex + 3 + 4 + nOprerateValueSize + 1, m_byteBuffer.GetLength(0) - (nIndex + 3 + 4 + nOprerateValueSize + 1));
					}
					else
					{
						bDone = true;
						m_byteBuffer = null;
					}
				}
				else	//Insufficient data.
				{
					bDone = true;
				}
			}
			else	//Insufficient data.
			{
				bDone = true;
			}
		}

		private void ReceiveBinaryMessage(eMessageType eMsgType, ref int nIndex, ref bool bDone)
		{
			//Header + id length.
			if (nIndex + 3 + 4 < m_byteBuffer.GetLength(0))
			{
				//Calc id length.
				int nIdLength = BitConverter.ToInt32(m_byteBuffer, nIndex + 3);
				//A negative length is not a valid message -> skip this header.
				if (nIdLength < 0)
				{
					SkipHeader(nIndex, ref bDone);
					return;
				}
				//Header + idlength + buffer size.
				if ((long)nIndex + 3 + 4 + nIdLength + 4 < m_byteBuffer.GetLength(0))
				{
					//Calc operational value size.
					int nBufferLength = BitConverter.ToInt32(m_byteBuffer, nIndex + 3 + 4 + nIdLength);
					//A negative length is not a valid message -> skip this header.
					if (nBufferLength < 0)
					{
						SkipHeader(nIndex, ref bDone);
						return;
					}
					//Check for sufficiantl data.
					if ((long)nIndex + 3 + 4 + nIdLength + 4 + nBufferLength + 1 <= m_byteBuffer.GetLength(0))
					{
						//Fetch id.
						String strId = Encoding.ASCII.GetString(m_byteBuffer, nIndex + 3 + 4, nIdLength);
						//Fetch checksum.
						byte byteChecksum = m_byteBuffer[nIndex + 3 + 4 + nIdLength + 4 + nBufferLength];

						//Calc checksum.
						byte byteCalcedChecksum = 0;
						// Same coverage as the sender: the id bytes, then the payload, skipping
						// both length fields.
						for (uint i = 0; i < nIdLength; i++)
							byteCalcedChecksum ^= m_byteBuffer[nIndex + 3 + 4 + i];
						for (uint i = 0; i < nBufferLength; i++)
							byteCalcedChecksum ^= m_byteBuffer[nIndex + 3 + 4 + nIdLength + 4 + i];

						//If checksum check was OK-> store message.
						if (byteCalcedChecksum == byteChecksum)
						{
							SMessage NewMsg = new SMessage();
							NewMsg.m_MsgType = eMsgType;
							NewMsg.m_strId = strId;
							NewMsg.m_nPayloadSize = nBufferLength;
							NewMsg.m_payload = new byte[nBufferLength];
							//Copy data to new message.
							for (int i = 0; i < nBufferLength; i++) 
								NewMsg.m_payload[i] = m_byteBuffer[nIndex + 3 + 4 + nIdLength + 4 + i];
							m_queMessage.Enqueue(NewMsg);
						}

						//Remove message from buffer only if message data was complete.
						if (m_byteBuffer.GetLength(0) -	(nIndex + 3 + 4 + nIdLength + 4 + nBufferLength + 1) > 0)
						{
							//There is one or more messages in buffer.
							//Store end of last message as new index to next start of message.
							SetBuffers(nIndex + 3 + 4 + nIdLength + 4 + nBufferLength + 1, m_byteBuffer.GetLength(0) - (nIndex + 3 + 4 + nIdLength + 4 + nBufferLength + 1));
						}
						else
						{
							bDone = true;
							m_byteBuffer = null;
						}
					}
					else	//Insufficient data.
					{
						bDone = true;
					}
				}
				else	//Insufficient data.
				{
					bDone = true;
				}
			}	 
			else	//Insufficient data
			{
				bDone = true;
			}
		}

		/// <summary>
		/// Drops the data up to the end of the start marker at nIndex, so that searching continues behind it.
		/// </summary>
		private void SkipHeader(int nIndex, ref bool bDone)
		{
			// Removes only the tag. The bytes after it are scanned again, so a tag inside the bad
			// frame's data can be read as a new frame.
			int nNext = nIndex + 3;
			if (m_byteBuffer.GetLength(0) - nNext > 0)
			{
				SetBuffers(nNext, m_byteBuffer.GetLength(0) - nNext);
			}
			else
			{
				bDone = true;
				m_byteBuffer = null;
			}
		}

		/// <summary>
		/// Miscellaneous.
		/// </summary>
		/// <param name="nEndOfMessage"></param>
		/// <param name="nSizeTempBuffer"></param>
		private void SetBuffers(int nEndOfMessage, int nSizeTempBuffer)
		{
			// Keeps the bytes from nEndOfMessage to the end, and they become the start of the new
			// buffer. nSizeTempBuffer must equal the length minus nEndOfMessage, and callers only
			// pass a count above 0.
			byte[] Buffer;
			
			//Allocate new buffer.
			Buffer = new byte[nSizeTempBuffer];
			//Clear new buffer to save memory.
			Buffer.Initialize();
			//Copy remainings.
			Array.Copy(m_byteBuffer, nEndOfMessage, Buffer, 0, nSizeTempBuffer);
			//Clear old buffer to save memory.
			m_byteBuffer.Initialize();
			//Store remained buffer.
			m_byteBuffer = Buffer;
		}

		/// <summary>
		/// Searches the buffer for this messages first.
		/// </summary>
		/// <param name="nIndex">Is the start position for searching - after usage it is set to the end of found start marker.</param>
		/// <param name="eMsgType">Set to the decected message type.</param>
		/// <returns>Returns true if a message was found.</returns>
		private bool FindStartOfMessage(ref int nIndex, ref eMessageType eMsgType)
		{
			// On return nIndex points at the first tag byte, not past it. The frame readers add 3
			// to it themselves.
			bool bRetVal = false;	//Assume no sync.
			
			//Check for data -> break loop.
			while (nIndex + 2 < m_byteBuffer.GetLength(0) && bRetVal == false)
			{
				//Check for sync type data.
				if (m_byteBuffer[nIndex] == (byte)'X' && 
					m_byteBuffer[nIndex + 1] == (byte)'M' && 
					m_byteBuffer[nIndex + 2] == (byte)'L')
				{
					bRetVal		= true;
					eMsgType	= eMessageType.MSG_TYPE_XML;
				}
				else if (m_byteBuffer[nIndex] == (byte)'B' && 
						 m_byteBuffer[nIndex + 1] == (byte)'I' && 
						 m_byteBuffer[nIndex + 2] == (byte)'N')
				{
					bRetVal		= true;
					eMsgType	= eMessageType.MSG_TYPE_BIN;
				}
				else if (m_byteBuffer[nIndex] == (byte)'F' && 
						 m_byteBuffer[nIndex + 1] == (byte)'A' && 
						 m_byteBuffer[nIndex + 2] == (byte)'X')
				{
					bRetVal		= true;
					eMsgType	= eMessageType.MSG_TYPE_FAX;
				}
				else	//No sync.
				{
					// Bytes before a tag are not removed here. The next SetBuffers drops them, or
					// they stay until a frame after them completes.
					nIndex = nIndex + 1;
				}
			}

			return bRetVal;
		}

        //Check for new message.
        public bool IsNewMessagePresent()
        {
	        return m_queMessage.Count > 0;
        }
        
        public eMessageType GetMessageType()
        {
	        // Peek throws InvalidOperationException on an empty queue. Check IsNewMessagePresent
	        // first.
	        return (m_queMessage.Peek()).m_MsgType;
        }

        public SMessage GetMessage()
        {
	        // Throws InvalidOperationException on an empty queue, like Peek above.
	        return m_queMessage.Dequeue();
        }

        public string GetMessageTypeAsString(eMessageType eType)
        {
	        string strRetVal = "UNKNOWN";

	        switch (eType)
	        {
		        case eMessageType.MSG_TYPE_XML:
			        strRetVal = "XML";
			        break;
		        case eMessageType.MSG_TYPE_BIN:
			        strRetVal = "BIN";
			        break;
		        case eMessageType.MSG_TYPE_FAX:
			        strRetVal = "FAX";
			        break;
	        }

	        return strRetVal;
        }
      
	
	};
}
