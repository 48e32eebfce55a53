using System;
using System.Linq;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace PelnoVo
{
    [Serializable()]
    public class bbdaMessage
    {
        public bbdaMessage()
        {
            this.bIsValid = false;
            this.timeStamp= System.DateTime.Now;
        }

        /// <summary>
        /// Every message built here is marked valid. ReadFromStream then applies the stored flag.
        /// </summary>
        public bbdaMessage(bool aToBBDA,
            int aRequestID,
            string aArg1,
            string aArg2)
        {
            this.bIsValid = true;
            this.bToBBDA = aToBBDA;
            this.iRequestID = aRequestID;
            this.arg1 = aArg1;
            this.arg2 = aArg2;
            this.timeStamp= System.DateTime.Now;
        }

        /// <summary>
        /// Write a message to a binary writer we opened to a file stream.
        /// </summary>
        /// <param name="aMessage"></param>
        /// <param name="writer"></param>
        public static void WriteToStream(bbdaMessage toWrite, Stream where)
        {
            BinaryWriter writer = new BinaryWriter(where);

            WriteToStream(toWrite, writer);
        }
        /// <summary>
        /// Write a message to a binary writer we opened to a file stream.
        /// </summary>
        /// <param name="aMessage"></param>
        /// <param name="writer"></param>
        public static void WriteToStream(bbdaMessage toWrite, BinaryWriter writer)
        {
            // The field order here must match ReadFromStream exactly: two booleans, an 8-byte id,
            // two length-prefixed strings, then 8 bytes of ticks.
            writer.Write(toWrite.bIsValid);
            writer.Write(toWrite.bToBBDA);
            writer.Write((long)toWrite.iRequestID);
            // A null argument makes BinaryWriter.Write throw, so both args must be non-null; an
            // empty string is written as a single zero length byte.
            writer.Write(toWrite.arg1);
            writer.Write(toWrite.arg2);
            writer.Write(toWrite.timeStamp.Ticks);
        }

        /// <summary>
        /// Read a message from a binary reader.
        /// </summary>
        /// <param name="aReader"></param>
        /// <returns></returns>
        public static bbdaMessage ReadFromStream(Stream from)
        {
            BinaryReader reader = new BinaryReader(from);

            return ReadFromStream(reader);
        }
        /// <summary>
        /// Read a message from a binary reader.
        /// </summary>
        /// <param name="aReader"></param>
        /// <returns></returns>
        public static bbdaMessage ReadFromStream(BinaryReader reader)
        {
            // The ticks are read to move the position forward; the result comes from the
            // four-argument constructor with a new timestamp, then takes the stored validity flag.
            bool bIsValid = reader.ReadBoolean();
            bool bToBBDA = reader.ReadBoolean();
            // Written as a long but narrowed back to int, so an id always round-trips within int
            // range.
            int iRequestId = (int)reader.ReadInt64();
            string arg1 = reader.ReadString();
            string arg2 = reader.ReadString();
            long ticks = reader.ReadInt64();
            DateTime timeStamp = new DateTime(ticks);
            bbdaMessage result = new bbdaMessage(bToBBDA, iRequestId, arg1, arg2);
            result.bIsValid = bIsValid;
            return result;
        }
        /// <summary>
        /// Message properties.  Ya know, ones that mean something.
        /// </summary>
        public bool bIsValid;
        public bool bToBBDA;
        public int iRequestID;
        public string arg1;
        public string arg2;
        public DateTime timeStamp;
    }

    public class bbdaSHM
    {
        #region Constants
        /// <summary>
        /// A message takes about 18 bytes plus the two string encodings, so the two strings
        /// together have to fit in roughly 1000 bytes or the write overflows the view.
        /// </summary>
        const int MMF_MAX_SIZE = 1024;  //Make it 1K for stings for now.  Pictures maybe later.
        const int MMF_VIEW_SIZE = 1024;
        #endregion

        #region Variables

        MemoryMappedFile m_MemoryMappedFile;
        MemoryMappedViewStream m_MemoryMappedViewStream;

        string m_shmName = "";

        #endregion

        /// <summary>
        /// Create a shared memory segment for bbda interface.
        /// </summary>
        /// <param name="ax_processId"></param>
        public bbdaSHM(IntPtr ax_processId)
        {
            // Both processes must build the same name from the same process value to reach the
            // same block, for example "bbda-shm-1234".
            m_shmName = "bbda-shm-" + ax_processId;

            // CreateOrOpen means the second process opens the block the first one made. Either
            // side then writes an empty message over whatever is already there.
            m_MemoryMappedFile = MemoryMappedFile.CreateOrOpen(m_shmName, MMF_MAX_SIZE, MemoryMappedFileAccess.ReadWrite);

            m_MemoryMappedViewStream = m_MemoryMappedFile.CreateViewStream(0, MMF_VIEW_SIZE);

            bbdaMessage messageNothing = new bbdaMessage();
            messageNothing.bIsValid = false;
            messageNothing.bToBBDA = false;
            messageNothing.iRequestID = 0;
            messageNothing.arg1 = "";
            messageNothing.arg2 = "";

            bbdaMessage.WriteToStream(messageNothing, m_MemoryMappedViewStream);

            // The view position goes back to 0, so the next send or receive starts at the start of
            // the block.
            m_MemoryMappedViewStream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// The finalizer closes the view and the mapping. No Dispose method is provided, so the
        /// block stays open until garbage collection runs.
        /// </summary>
        ~bbdaSHM()
        {
            m_MemoryMappedViewStream.Close();
            m_MemoryMappedFile.Dispose();
        }

        #region Memory helpers
        private void clearMessage()
        {
            bbdaMessage messageNothing = new bbdaMessage();
            messageNothing.bIsValid = false;
            messageNothing.bToBBDA = false;
            messageNothing.iRequestID = 0;
            messageNothing.arg1 = "";
            messageNothing.arg2 = "";

            m_MemoryMappedViewStream.Seek(0, SeekOrigin.Begin);
            bbdaMessage.WriteToStream(messageNothing, m_MemoryMappedViewStream);
            m_MemoryMappedViewStream.Seek(0, SeekOrigin.Begin);
        }
        #endregion

        #region Message passing
        public bool sendMessage(bool bToDVR, int iMessageId, string arg1, string arg2)
        {
            bbdaMessage message = new bbdaMessage();
            message.bIsValid = true;
            message.bToBBDA = bToDVR;
            message.iRequestID = iMessageId;
            message.arg1 = arg1;
            message.arg2 = arg2;

            // Writes at the current position, which the earlier seeks leave at 0, and resets to 0
            // afterwards for the other side.
            bbdaMessage.WriteToStream(message, m_MemoryMappedViewStream);

            m_MemoryMappedViewStream.Seek(0, SeekOrigin.Begin);

            return true;
        }

        public bool receiveMessage(ref bool bToDVR, ref int iMessageId, ref string arg1, ref string arg2)
        {
            if (m_MemoryMappedViewStream.CanRead)
            {
                // The view always has a length of 1024 here, so this check does not find an empty
                // block. An empty block is detected instead by the stored validity flag.
                if (m_MemoryMappedViewStream.Length > 0)
                {
                    bbdaMessage message;
                    byte[] arrayBuffer = new byte[MMF_VIEW_SIZE];
                    // Reads the whole view, then seeks back so the position is at the start again.
                    m_MemoryMappedViewStream.Read(arrayBuffer, 0, MMF_VIEW_SIZE);
                    m_MemoryMappedViewStream.Seek(0, SeekOrigin.Begin);
                    
                    message = bbdaMessage.ReadFromStream(new MemoryStream(arrayBuffer));

                    // Reads the validity flag from the block's first byte, as returned by
                    // ReadFromStream.
                    if (message.bIsValid)
                    {
                        bToDVR = message.bToBBDA;
                        iMessageId = message.iRequestID;
                        arg1 = message.arg1;
                        arg2 = message.arg2;
                        // Clearing after a read means each message is taken only once.
                        clearMessage();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A received message whose id or direction does not match is written back for its
        /// intended receiver, and sDefault is returned.
        /// </summary>
        public string getString(int messageId, bool bFromBBDA, string sDefault)
        {
            bool bNextMessageIsForBBDA = false;
            int iNextRequestID = 0;
            string sText = "";
            string sArg2 = "";
            if (receiveMessage(ref bNextMessageIsForBBDA, ref iNextRequestID, ref sText, ref sArg2))
            {
                if ((iNextRequestID == messageId) && (bNextMessageIsForBBDA == bFromBBDA)) {
                    return sText;
                }
                else
                {
                    sendMessage(bNextMessageIsForBBDA, iNextRequestID, sText, sArg2);
                    return sDefault;
                }
            }
            else
            {
                return sDefault;
            }
        }

        public bool setString(int messageId, bool bFromBBDA, string sString)
        {
            return sendMessage(bFromBBDA, messageId, sString, "");
        }

        public bool setStrings(int messageId, bool bFromBBDA, string sString1, string sString2)
        {
            return sendMessage(bFromBBDA, messageId, sString1, sString2 );
        }
        #endregion
    }
}
