// Stand-in for congatec's CGOS .NET library (CgosClr), which drives the board's I2C bus.
// Only the members that CgosResizing calls. The PIC (address 0x26) answers its firmware
// version in register 0xF1 from the environment variable CGOS_PIC_VERSION; each write is
// appended to board.log in the working folder.
using System;
using System.IO;

namespace CgosClr
{
    public static class Cgos
    {
        public static bool CgosLibInitialize()
        {
            return true;
        }

        public static bool CgosBoardOpen(uint boardClass, uint boardNumber, uint flags, ref uint handle)
        {
            handle = 1;
            return true;
        }

        public static bool CgosBoardClose(uint handle)
        {
            return true;
        }

        public static bool CgosLibUninitialize()
        {
            return true;
        }

        public static unsafe bool CgosI2CWrite(uint handle, uint unit, byte address, ref byte firstByte, uint count)
        {
            string line = "I2C " + address.ToString("X2") + ":";
            fixed (byte* data = &firstByte) {
                for (uint i = 0; i < count; i++)
                    line += " " + data[i].ToString("X2");
            }
            File.AppendAllText("board.log", line + Environment.NewLine);
            return true;
        }

        public static bool CgosI2CReadRegister(uint handle, uint unit, byte address, ushort register, ref byte value)
        {
            return address == 0x26 && register == 0xF1
                && byte.TryParse(Environment.GetEnvironmentVariable("CGOS_PIC_VERSION"), out value);
        }
    }
}
