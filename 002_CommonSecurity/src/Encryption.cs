using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common.Security
{
	/// <summary>
	/// Encrypt and Decrypt share the fixed values at the bottom of this class, so text encrypted
	/// with one set of values can only be decrypted with exactly the same set.
	/// </summary>
	public class Encryption
	{
        public static string Encrypt(string plainText)
        {
            // Convert strings into byte arrays:
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            // Decrypt must rebuild the same IV and salt bytes; changing either value makes all
            // existing ciphertext unreadable.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            // Convert our plaintext into a byte array.
            // Let us assume that plaintext contains UTF8-encoded characters:
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be derived:
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            // keySize is in bits, so 256 / 8 asks for a 32-byte key.
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object:
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;

            // Create encryption:
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // Start encrypting:
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // FlushFinalBlock writes the last padded block, so it must run before ToArray or the
            // output would be missing its final block.
            cryptoStream.FlushFinalBlock();

            // Convert results into a byte array:
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams:
            memoryStream.Close();
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string:
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string:
            return cipherText;
        }


        public static string Decrypt(string cipherText)
        {
            // Blank cipher text can not be decrypted, so return a blank empty string.
            if (cipherText == string.Empty) { return string.Empty; }

            // Convert strings into byte arrays.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            // Input that is not valid base64 throws a FormatException here.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be derived:
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;

            // Create decryption:
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            // Define cryptographic stream (always use Read mode for decryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert decrypted data into a string.
            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

			return plainText;
		}

        // A password hash is a random salt and its PBKDF2 (SHA-256) key, both base64, joined by ':'.
        public string HashPassword(string inputValue)
        {
            // A fresh 16-byte salt on every call means hashing the same password twice gives
            // different strings.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create()) { random.GetBytes(salt); }
            // A 16-byte salt is 24 base64 characters and a 32-byte key is 44, so the stored value
            // is 24 + 1 + 44 = 69 characters.
            return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(DerivePassword(inputValue, salt));
        }

        public bool VerifyPassword(string inputValue, string hashedValue)
        {
            // The base64 alphabet has no ':', so a well-formed value always splits into exactly
            // two parts.
            string[] parts = hashedValue.Split(':');
            if (parts.Length != 2) { return false; }
            // A part that is not valid base64 throws a FormatException instead of returning false.
            byte[] expected = Convert.FromBase64String(parts[1]);
            byte[] actual = DerivePassword(inputValue, Convert.FromBase64String(parts[0]));
            // The length difference seeds the accumulator and every byte is compared without an
            // early exit, so the time taken does not depend on where the first mismatch is.
            int difference = expected.Length ^ actual.Length;
            for (int i = 0; i < expected.Length && i < actual.Length; i++) { difference |= expected[i] ^ actual[i]; }
            return difference == 0;
        }

        private static byte[] DerivePassword(string inputValue, byte[] salt)
        {
            // Changing the iteration count, the hash or the output length makes every stored hash
            // fail verification.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(inputValue), salt, 100000, HashAlgorithmName.SHA256))
            {
                return pbkdf2.GetBytes(32);
            }
        }


        #region --------------------------------------------    Values Begin       ------------------------------------------

        private static string passPhrase = "<PASS_PHRASE>";
        private static string saltValue  = "<SALT_VALUE>";
        private static string hashAlgorithm = "SHA1"; // can be "MD5"
        private static int passwordIterations = 2; // can be any number
        /// <summary>
        /// RijndaelManaged uses a 128-bit block by default, so the IV must be 16 bytes; ASCII gives
        /// one byte per character.
        /// </summary>
        private static string initVector = "<INITVECTOR_16B>"; // must be 16 bytes
        private static int keySize = 256; // can be 192 or 128

        #endregion --------------------------------------      End Encrypt / Decrypt  ---------------------------------------
    }
}
