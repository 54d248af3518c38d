using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EncryptSecret {
    internal class Program {
        private static void Main(string[] args) {
            // Unprotect must be given these same entropy bytes, or decryption of the blobs fails.
            byte[] additionalEntropy = new byte[5] {
                0,
                0,
                0,
                0,
                0
            }; //The Entropy value used by the system. As long as it's known by the program.

            byte[] protectTheseInByte1 = new byte[16];
            byte[] protectTheseInByte2 = new byte[16];
            byte[] protectTheseInByte3 = new byte[16];

            // The file must hold at least three lines; fewer throws IndexOutOfRangeException, and
            // lines after the third are ignored.
            string[]
                sourceText =
                    File.ReadAllLines(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) +
                                      @"\NewKeyUnencryted.txt"); //Reads the lines of the unencrypted key file in the local user Documents path.
            // Non-ASCII characters become '?' here.
            protectTheseInByte1 = Encoding.ASCII.GetBytes(sourceText[0]); //Converts ASCII into bytes.
            protectTheseInByte2 = Encoding.ASCII.GetBytes(sourceText[1]);
            protectTheseInByte3 = Encoding.ASCII.GetBytes(sourceText[2]);

            // CurrentUser scope means only the same Windows user can decrypt.
            byte[] protectedBytes1 =
                ProtectedData.Protect(protectTheseInByte1, additionalEntropy,
                    DataProtectionScope
                        .CurrentUser); //Protect for the current user with Entropy.
            byte[] protectedBytes2 = ProtectedData.Protect(protectTheseInByte2, additionalEntropy, DataProtectionScope.CurrentUser);
            byte[] protectedBytes3 = ProtectedData.Protect(protectTheseInByte3, additionalEntropy, DataProtectionScope.CurrentUser);

            FileStream fs = File.OpenWrite(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\CardKeyEncryted.txt");
            // Blobs are written back to back with no length or separator.
            fs.Write(protectedBytes1, 0, protectedBytes1.Length); //Writes the file;  
            fs.Write(protectedBytes2, 0, protectedBytes2.Length);
            fs.Write(protectedBytes3, 0, protectedBytes3.Length);

            fs.Close();
        }
    }
}
