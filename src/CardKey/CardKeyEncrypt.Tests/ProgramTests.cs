/*
 * Runs the CardKeyEncrypt program's entry point on a three-line key file in the user's Documents
 * folder. It then checks that the output is each line's DPAPI blob, laid end to end. The blobs are
 * unprotected under the current-user scope, so the test holds only for the Windows user who ran
 * the program.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace EncryptSecret.Tests {
    public class ProgramTests {
        [Fact]
        public void MainProtectsEachLineOfTheKeyFile() {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // Every line is 16 ASCII characters, which the equal three-way split below depends on.
            string[] lines = { "0123456789ABCDEF", "FEDCBA9876543210", "card-key-line-03" };
            File.WriteAllLines(folder + @"\NewKeyUnencryted.txt", lines);
            File.Delete(folder + @"\CardKeyEncryted.txt"); //The program writes over the file without cutting it.

            // The target is null because the entry point is static.
            Assembly.Load("CardKeyEncrypt").EntryPoint.Invoke(null, new object[] { new string[0] });

            byte[] written = File.ReadAllBytes(folder + @"\CardKeyEncryted.txt");
            int blobLength = written.Length / 3; //Equal-length lines give equal-length blobs.
            for (int i = 0; i < 3; i++) {
                byte[] blob = new byte[blobLength];
                Array.Copy(written, i * blobLength, blob, 0, blobLength);
                // A wrong split boundary makes Unprotect throw CryptographicException before the
                // assertion runs.
                byte[] plain = ProtectedData.Unprotect(blob, new byte[5], DataProtectionScope.CurrentUser);
                Assert.Equal(lines[i], Encoding.ASCII.GetString(plain));
            }
        }
    }
}
