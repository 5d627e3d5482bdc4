/*
 * Decodes fixed-offset header fields and a two-byte footer marker from a raw frame byte array, in
 * two layout variants that differ only in the version value they accept and where the footer
 * location is stored. The caller constructs an instance with the buffer, calls Update to fill the
 * public fields, then reads IsValid. Update reads multi-byte values through pointers, so they come
 * out in the machine's byte order. The buffer is kept by reference, so a later Update sees any
 * changes the caller has made to that same array.
 */
using System;

namespace DataProviderApp
{
    class FrameV12
    {
        //Hardware version classes are used to decode FrameHeader and FrameFooter information.

        byte[] frame;

        /// <summary>
        /// Reads the fields as the last Update left them; before any Update they are zero, so this
        /// returns false. The version byte 0x0C is 12.
        /// </summary>
        public bool IsValid { get { return !(frame == null) && MagicHeader == 0xFFCEACEA && MagicFooter == 0xCEAC && FrameVersion == 0x0C; } }

        //----- FrameHeader --------------
        public UInt32 MagicHeader;
        public UInt16 FrameVersion;

        //-----FrameFooter --------------
        public UInt16 MagicFooter;

        //-----FrameHeader --------------
        public UInt32 FrameSize;
        public UInt32 FrameNum;
        public UInt32[] Coder = new UInt32[6];

        //-----FrameFooter --------------
        public UInt32 FooterAddr;
        public UInt32 FooterSize;

        /// <summary>
        /// Only stores the array reference; no field is decoded until Update runs.
        /// </summary>
        public unsafe FrameV12(byte[] frame)
        {
            this.frame = frame;
        }

        public void Update()
        {
            unsafe
            {
                // The minimum of 44 bytes is the end of the last Coder word (offset 40 plus 4).
                // Zeroing the magic, version and footer fields here makes IsValid false.
                if (this.frame == null || this.frame.Length < 44)
                {
                    MagicHeader = 0;
                    FrameVersion = 0;
                    MagicFooter = 0;
                    FooterAddr = 0;
                    FooterSize = 0;
                    return;
                }
                // Pinning keeps the array from moving while the pointer offsets below are in use;
                // the local pointer shadows the field name.
                fixed (byte* frame = this.frame)
                {
                    //Decode FrameHeader
                    MagicHeader = *((UInt32*)(frame + 0));
                    FrameSize = *((UInt32*)(frame + 4));
                    // The version is a 16-bit value at offset 10; bytes 8–9 and 12–15 are not
                    // decoded.
                    FrameVersion = *((UInt16*)(frame + 10));
                    FrameNum = *((UInt32*)(frame + 16));
                    Coder[0] = *((UInt32*)(frame + 20));
                    Coder[1] = *((UInt32*)(frame + 24));
                    Coder[2] = *((UInt32*)(frame + 28));
                    Coder[3] = *((UInt32*)(frame + 32));
                    Coder[4] = *((UInt32*)(frame + 36));
                    Coder[5] = *((UInt32*)(frame + 40));
                    // The footer location is read only when the version matches; for any other
                    // version the address stays 0.
                    if (FrameVersion == 0x0C)
                    {
                        // 76 is the end of FooterSize (offset 72 plus 4).
                        if (this.frame.Length < 76)
                        {
                            MagicFooter = 0;
                            FooterAddr = 0;
                            FooterSize = 0;
                            return;
                        }
                        FooterAddr = *((UInt32*)(frame + 68));
                        // The footer check below widens to ulong so FooterAddr + 6 cannot wrap.
                        // For example, a 100-byte frame with FooterAddr 94 reads the marker from
                        // bytes 98–99, while FooterAddr 95 fails the check and MagicFooter becomes
                        // 0.
                        FooterSize = *((UInt32*)(frame + 72));
                    }
                    else
                    {
                        // With a zero address, the footer check below reads bytes 4–5, which
                        // overlap FrameSize. IsValid still fails on the version.
                        FooterAddr = 0;
                        FooterSize = 0;
                    }
                    //Decode FrameFooter
                    if ((ulong)FooterAddr + 0x06 <= (ulong)this.frame.Length)
                        MagicFooter = *((UInt16*)(frame + FooterAddr + 0x04));
                    else
                        MagicFooter = 0;
                }
            }
        }
    }
    /// <summary>
    /// Decodes the same header as FrameV12, but accepts version 0x0D (13) and takes the footer
    /// location from offsets 76 and 80.
    /// </summary>
    class FrameV13
    {
        //Hardware version classes are used to decode FrameHeader and FrameFooter information.

        byte[] frame;

        public bool IsValid { get { return !(frame == null) && MagicHeader == 0xFFCEACEA && MagicFooter == 0xCEAC && FrameVersion == 0x0D; } }

        //----- FrameHeader --------------
        public UInt32 MagicHeader;
        public UInt16 FrameVersion;

        //-----FrameFooter --------------
        public UInt16 MagicFooter;

        //-----FrameHeader --------------
        public UInt32 FrameSize;
        public UInt32 FrameNum;
        public UInt32[] Coder = new UInt32[6];

        //-----FrameFooter --------------
        public UInt32 FooterAddr;
        public UInt32 FooterSize;

        public unsafe FrameV13(byte[] frame)
        {
            this.frame = frame;
        }

        public void Update()
        {
            unsafe
            {
                if (this.frame == null || this.frame.Length < 44)
                {
                    MagicHeader = 0;
                    FrameVersion = 0;
                    MagicFooter = 0;
                    FooterAddr = 0;
                    FooterSize = 0;
                    return;
                }
                fixed (byte* frame = this.frame)
                {
                    //Decode FrameHeader
                    MagicHeader = *((UInt32*)(frame + 0));
                    FrameSize = *((UInt32*)(frame + 4));
                    FrameVersion = *((UInt16*)(frame + 10));
                    FrameNum = *((UInt32*)(frame + 16));
                    Coder[0] = *((UInt32*)(frame + 20));
                    Coder[1] = *((UInt32*)(frame + 24));
                    Coder[2] = *((UInt32*)(frame + 28));
                    Coder[3] = *((UInt32*)(frame + 32));
                    Coder[4] = *((UInt32*)(frame + 36));
                    Coder[5] = *((UInt32*)(frame + 40));
                    if (FrameVersion == 0x0D)
                    {
                        // 84 is the end of FooterSize (offset 80 plus 4). A version-13 frame
                        // shorter than that gets zeroed footer fields and fails IsValid.
                        if (this.frame.Length < 84)
                        {
                            MagicFooter = 0;
                            FooterAddr = 0;
                            FooterSize = 0;
                            return;
                        }
                        // Bytes 44–75 are not decoded here.
                        FooterAddr = *((UInt32*)(frame + 76));
                        FooterSize = *((UInt32*)(frame + 80));
                    }
                    else
                    {
                        FooterAddr = 0;
                        FooterSize = 0;
                    }
                    //Decode FrameFooter
                    if ((ulong)FooterAddr + 0x06 <= (ulong)this.frame.Length)
                        MagicFooter = *((UInt16*)(frame + FooterAddr + 0x04));
                    else
                        MagicFooter = 0;
                }
            }
        }
    }
}
