/*
 * Builds and parses the framed messages exchanged with the Scae peer. Each frame starts with a
 * 12-byte header followed by the body: DLE and STX, two source bytes, a little-endian sequence
 * number, two zero bytes, the total length in little-endian order, and two version bytes.
 * PrepareToSend wraps an outgoing body in this header. A receiving instance gets a 512-byte buffer
 * from PrepareToReceive and uses iLen as its fill count, and Length tells the caller when a frame
 * is complete. The decoding helpers read state and mode from the three data bytes at offset 24 and
 * translate colour codes, while SetState does the reverse mapping for outgoing commands.
 */
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using System;

namespace Calrara.Server.Services
{
    class CScaeMsg
    {
        public Byte[] vBuffer;
        /// <summary>
        /// After PrepareToSend this is the total frame length. On a receiving instance it counts
        /// the bytes stored so far, and the caller resets it to 0 after each frame.
        /// </summary>
        public UInt16 iLen;
        public const int headsize = 12;
        const int maxbuffer = 512;
        /// <summary>
        /// Static, so every instance shares one sequence number, advanced by each PrepareToSend
        /// call.
        /// </summary>
        static UInt16 iMsgCounter;

        public const Byte DLE = 0x10;
        public const Byte STX = 0x02;

        public void PrepareToSend(Byte[] vBody, int len)
        {
            // Convert.ToUInt16 throws OverflowException if the frame would exceed 65535 bytes.
            // vBody must hold at least len bytes. Example: a 20-byte body gives a 32-byte frame.
            this.iLen = Convert.ToUInt16(headsize + len);
            this.vBuffer = new byte[this.iLen];

            // Wraps from 65535 back to 0 instead of overflowing.
            iMsgCounter = (iMsgCounter == UInt16.MaxValue) ? (UInt16)0 : (UInt16)(iMsgCounter + 1);
            int ids = 0;
            vBuffer[ids++] = DLE;
            vBuffer[ids++] = STX;  // Start of message
            vBuffer[ids++] = 0x04;
            vBuffer[ids++] = 0x00; // from OMNIA ID 4
            vBuffer[ids++] = (Byte)(iMsgCounter % 256);
            vBuffer[ids++] = (Byte)(iMsgCounter / 256);
            vBuffer[ids++] = 0x00; vBuffer[ids++] = 0x00; // id return message
            // The length includes the header, so a 32-byte frame is written as 0x20, 0x00.
            vBuffer[ids++] = (Byte)(iLen % 256); vBuffer[ids++] = (Byte)(iLen / 256); // length
            vBuffer[ids++] = 0x01; vBuffer[ids++] = 0x00; // version
            uint idvsrc = 0;
            while (ids < iLen)
                vBuffer[ids++] = vBody[idvsrc++];
        }

        public void PrepareToReceive()
        {
            // iLen is left as it is, so a fresh instance starts at 0 and reassembly begins at the
            // first byte.
            vBuffer = new byte[maxbuffer];
        }

        public void SendLogin()
        {
            // iLen first holds the 10-byte body length. PrepareToSend then replaces it with 22,
            // the full frame length.
            this.iLen = 10;
            Byte[] vBody = new byte[this.iLen];
            vBody[0] = 0x00;  // Login
            vBody[1] = 0x00;
            vBody[2] = 0x7;
            vBody[3] = 0x00;
            OmniaMsgHeader.PutTimestamp(vBody, 4, DateTime.Now);
            PrepareToSend(vBody, this.iLen);
            // Written after framing, so the login frame carries 2 in byte 2, where other outgoing
            // frames carry 0x04.
            vBuffer[2] = 2;
        }

        public UInt16 Length()
        {
            UInt16 len;
            // The declared length cannot be read until all 12 header bytes are in, so 12 is
            // reported to keep the caller accumulating.
            if (this.iLen < headsize)
                len = headsize;
            else
                len = (UInt16)(vBuffer[8] + 256 * (UInt16)vBuffer[9]);
            // A declared length above 512 is cut to 512, so the frame counts as complete once the
            // buffer is full. For example, 0x00, 0x03 (768) yields 512.
            if (len > maxbuffer)
                len = maxbuffer;
            return len;
        }

        public static Byte SetState(EContrState omniast, EContrMode omniamode)
        {

            // Any state not listed, or ON with a mode other than LINKED, ISOL or COORD, yields 0.
            Byte res = 0;
            switch (omniast)
            {
                case EContrState.DARK: res = 0x08; break;
                case EContrState.FLASH: res = 0x01; break;
                case EContrState.ALLRED: res = 0x06; break;
                case EContrState.ON:
                    switch (omniamode)
                    {
                        case EContrMode.LINKED: res = 0x0a; break;
                        case EContrMode.ISOL: res = 0x0c; break;
                        case EContrMode.COORD: res = 0x09; break;
                    }
                    break;
            }
            return res;
        }

        public EContrState GetState()
        {
            EContrState scaeres;
            Byte k1 = this.vBuffer[24];         // byte 0
            Byte k2 = this.vBuffer[25];         // byte 1
            Byte k3 = this.vBuffer[26];         // byte 2

            // When byte 24 is 1, the state is NONE regardless of byte 25.
            if (k1 == 1)
                scaeres = EContrState.NONE; // lost, previous state
            else
                switch (k2)
                {
                    // Byte 25 selects the state: 0, 4, 6, 7 and 8 all mean ON; 1 and 5 mean FLASH;
                    // 2 means ALLRED; 3 means DARK; anything above 8 gives NONE.
                    case 0: scaeres = EContrState.ON; break;
                    case 1: scaeres = EContrState.FLASH; break;
                    case 2: scaeres = EContrState.ALLRED; break;
                    case 3: scaeres = EContrState.DARK; break;
                    case 4: scaeres = EContrState.ON; break;
                    case 5: scaeres = EContrState.FLASH; break;
                    case 6: scaeres = EContrState.ON; break;
                    case 7: scaeres = EContrState.ON; break;
                    case 8: scaeres = EContrState.ON; break;
                    default: scaeres = EContrState.NONE; break; // should not happen
                }

            return scaeres;
        }

        public EContrMode GetOpMode()
        {
            EContrMode mode;
            // Rows are indexed by byte 26 (0-6) and columns by byte 25 (0-8), and values outside
            // these ranges give NONE. Column 5 is always FAILURE and columns 6-8 are always COORD,
            // while row 2 gives MANUAL for columns 0-4. Example: byte 25 = 1 and byte 26 = 1
            // select Transl[1,1], which is ISOL.
            EContrMode[,] Transl = new EContrMode[,]
            {
            { EContrMode.LINKED, 	 EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.LINKED, 	 EContrMode.FAILURE, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD 	 },
            { EContrMode.ISOL, 	 EContrMode.ISOL, 	 EContrMode.ISOL, 	 EContrMode.NONE, 	 EContrMode.LINKED, 	 EContrMode.FAILURE, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD 	 },
            { EContrMode.MANUAL, 	 EContrMode.MANUAL, 	 EContrMode.MANUAL, 	 EContrMode.MANUAL, 	 EContrMode.MANUAL, 	 EContrMode.FAILURE, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD 	 },
            { EContrMode.COORD,	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.FAILURE, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD 	 },
            { EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.MANUAL, 	 EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.FAILURE, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD 	 },
            { EContrMode.NONE, 	 EContrMode.MANUAL, 	 EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.FAILURE, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD 	 },
            { EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.NONE, 	 EContrMode.MANUAL, 	 EContrMode.NONE, 	 EContrMode.FAILURE, 	 EContrMode.COORD, 	 EContrMode.COORD, 	 EContrMode.COORD 	 }
            };

            // Byte 0 3            Custom, can be 0 or 1
            // Byte 1 4            Control mode
            // Byte 2 5            State
            Byte k1 = this.vBuffer[24];         // byte 0
            Byte k2 = this.vBuffer[25];         // byte 1
            Byte k3 = this.vBuffer[26];         // byte 2

            // Check indices
            if (k1 == 1) // Error
                mode = EContrMode.NONE;
            else if (k2 < 0 || 8 < k2 || k3 < 0 || 6 < k3)
                mode = EContrMode.NONE;
            else
                mode = Transl[k3, k2];

            return mode;
        }

        public byte ColourScaeToOmnia(byte scaecol)
        {
            // Clear bit pairs that are fully set
            byte pairMask = 0x03;
            // Each pass tests one 2-bit pair (masks 0x03, 0x0C, 0x30, 0xC0) and removes it when
            // both bits are set. Example: 0x1F loses 0x03 and then 0x0C, leaving 0x10.
            for (int i = 0; i < 4; i++)
            {
                if ((scaecol & pairMask) == pairMask)
                    scaecol -= pairMask;
                pairMask <<= 2;
            }

            byte returnedColour;
            // Only the listed leftover patterns map to a colour code. A leftover of 0x00 gives 8,
            // and that includes inputs whose pairs were all fully set, such as 0xFF. Any other
            // leftover gives 0. Continuing the example, 0x10 yields 2.
            switch (scaecol)
            {
                case 0x04: returnedColour = 1; break;
                case 0x10: returnedColour = 2; break;
                case 0x01: returnedColour = 3; break;
                case 0x20: returnedColour = 6; break;
                case 0x08: returnedColour = 7; break;
                case 0x00: returnedColour = 8; break;
                case 0x11: returnedColour = 10; break;
                default: returnedColour = 0; break;
            }

            return returnedColour;
        }

        public CScaeMsg() { }
    }
}
