using System;
using System.IO;
using System.Security.Cryptography;

namespace ZennoNor
{
    /// <summary>
    /// Key and IV depend only on the key string, so any instance built with the same key can
    /// decrypt another's output.
    /// </summary>
    class clsCryptAE
    {
        TripleDESCryptoServiceProvider TripleDes = new TripleDESCryptoServiceProvider();
        public string LastError = "";
        public clsCryptAE(string key)
        {
            // SHA-1 gives 20 bytes while the 3DES key needs 192/8 = 24. The first 20 bytes are
            // copied and bytes 20 to 23 stay zero.
            TripleDes.Key = TruncateHash(key, TripleDes.KeySize / 8);
            // The IV takes the first 64/8 = 8 bytes of the hash.
            TripleDes.IV = TruncateHash("", TripleDes.BlockSize / 8);
        }

        byte[] TruncateHash(string key, int length)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            // UTF-16 (Encoding.Unicode) is also used in both EncryptData and DecryptData; all
            // three must match.
            byte[] keyBytes = System.Text.Encoding.Unicode.GetBytes(key);
            byte[] hash = sha1.ComputeHash(keyBytes);
            var truncateHash = hash;
            hash = new byte[length];

            if (truncateHash != null)
            {
                Array.Copy(truncateHash, hash, Math.Min(length, truncateHash.Length));
            }
            return hash;
        }

        public string EncryptData(string plaintext)
        {
            // Convert the plaintext string to a byte array. 
            byte[] plaintextBytes = System.Text.Encoding.Unicode.GetBytes(plaintext);

            // Create the stream. 
            MemoryStream ms = new MemoryStream();
            // Create the encoder to write to the stream. 
            CryptoStream encStream = new CryptoStream(ms, TripleDes.CreateEncryptor(), CryptoStreamMode.Write);

            // Use the crypto stream to write the byte array to the stream.
            encStream.Write(plaintextBytes, 0, plaintextBytes.Length);
            // Writes the padded final block; without it the last block would be missing from ms.
            encStream.FlushFinalBlock();


            // Convert the encrypted stream to a printable string. 
            return Convert.ToBase64String(ms.ToArray());
        }

        public string DecryptData(string encryptedtext)
        {
            try
            {
                // Convert the encrypted text string to a byte array. 
                byte[] encryptedBytes = Convert.FromBase64String(encryptedtext);

                // Create the stream. 
                MemoryStream ms = new MemoryStream();
                // Create the decoder to write to the stream. 
                CryptoStream decStream = new CryptoStream(ms, TripleDes.CreateDecryptor(), CryptoStreamMode.Write);

                // Use the crypto stream to write the byte array to the stream.
                decStream.Write(encryptedBytes, 0, encryptedBytes.Length);
                // Removes the padding; a wrong key or damaged data usually throws here.
                decStream.FlushFinalBlock();

                // Convert the plaintext stream to a string. 
                return System.Text.Encoding.Unicode.GetString(ms.ToArray());
            }
            catch (Exception exc)
            {
                // Any failure (bad Base64, wrong key, bad padding) returns an empty string, and
                // the message is kept in LastError.
                LastError = exc.Message;
                return "";
            }
        }
    }
}
