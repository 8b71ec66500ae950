/*
 * Sends display-size commands to a device on the board's I2C bus and reads its firmware version
 * through the Cgos library. Each public method initializes the library, opens board 0, makes one
 * I2C transfer to the device at picAddress, then closes the board, so calls need no set order. A
 * failed transfer, or a version below 2, shows an error box, waits one second and ends the
 * process.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using CgosClr;

namespace ResizingNoDamierCng
{
    class CgosResizing
    {

        /// <summary>
        /// Board handle filled by CgosBoardOpen in setProjSize and checkVersion; it only holds a
        /// usable value between their open and close calls.
        /// </summary>
        private static uint hCgos = 0;
        private static uint cntCongatecI2C = 0;
        private static uint i2cCongatecI2CIndex = 0;
        private static int projectorAddress = 0x36;
        private static int picAddress = 0x26;

        public static void setProjSize(int w, int h)
        {
            Cgos.CgosLibInitialize();
            Cgos.CgosBoardOpen(0, 0, 0, ref hCgos);

            // Five-byte frame: a command byte, then width and height each as low byte then high
            // byte, with only the low 16 bits sent, e.g. w=1024 gives 0x00, 0x04.
            byte[] dataToSend = new byte[5];
            dataToSend[0] = 0x54;
            dataToSend[1] = (byte)(w & 0xFF);
            dataToSend[2] = (byte)((w & 0xFF00) >> 8);
            dataToSend[3] = (byte)(h & 0xFF);
            dataToSend[4] = (byte)((h & 0xFF00) >> 8);

            if (!Cgos.CgosI2CWrite(hCgos, i2cCongatecI2CIndex, (byte)picAddress, ref dataToSend[0], 5)) {
                MessageBox.Show("Cette fonction n'est pas implémentée dans ce produit !", "Erreur Resizing", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Thread.Sleep(1000);
                Environment.Exit(0);
            }
            Cgos.CgosBoardClose(hCgos);
            Cgos.CgosLibUninitialize();

        }

        public static bool checkVersion()
        {
            Cgos.CgosLibInitialize();
            Cgos.CgosBoardOpen(0, 0, 0, ref hCgos);

            byte index = 0xF1;
            byte data = 0xFF;
            // data starts at 0xFF and holds the register value only if the read succeeds.
            if (Cgos.CgosI2CReadRegister(hCgos, i2cCongatecI2CIndex, (byte)picAddress, index, ref data)) {
                int version = data;
                // Versions 0 and 1 end the process with exit code -1, as a failed read does.
                if (version >= 2) {
                    Cgos.CgosBoardClose(hCgos);
                    Cgos.CgosLibUninitialize();
                    return true;
                }
                else {
                    MessageBox.Show("Cette fonction n'est pas implémentée dans ce produit !", "Erreur Resizing - version", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Thread.Sleep(1000);
                    Environment.Exit(-1);
                    return false;
                }
            }
            else {
                MessageBox.Show("Cette fonction n'est pas implémentée dans ce produit !", "Erreur Resizing", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Thread.Sleep(1000);
                Environment.Exit(-1);
                return false;

            }
        }




        public static void saveMode(int w, int h)
        {
            UInt32 userCgosNb2 = 0;
            UInt32 startIndex2 = 0;
            Cgos.CgosLibInitialize();
            // Uses a local handle rather than hCgos; the variable is passed as the first open
            // argument while still 0, then receives the handle.
            Cgos.CgosBoardOpen(userCgosNb2, startIndex2, 0, ref userCgosNb2);

            byte[] dataToSend = new byte[5];
            // Same layout as setProjSize but with command byte 0x56; a failed write exits with
            // code 404.
            dataToSend[0] = 0x56;
            dataToSend[1] = (byte)(w & 0xFF);
            dataToSend[2] = (byte)((w & 0xFF00) >> 8);
            dataToSend[3] = (byte)(h & 0xFF);
            dataToSend[4] = (byte)((h & 0xFF00) >> 8);


            if (!Cgos.CgosI2CWrite(userCgosNb2, i2cCongatecI2CIndex, (byte)picAddress, ref dataToSend[0], 5)) {
                MessageBox.Show("Cette fonction n'est pas implémentée dans ce produit !", "Erreur sauvegarde mode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Thread.Sleep(1000);
                Environment.Exit(404);
            }
            Cgos.CgosBoardClose(userCgosNb2);
            Cgos.CgosLibUninitialize();

        }
    }
}
