using System.IO;
using System.Security.Cryptography;

namespace Componentes.SYRELIN.Bases
{
    /// <summary>
    /// Decrypts a byte array written by Encryptor with the same key and IV (Funcao.getDecript).
    /// </summary>
    public class Decryptor
    {
        private byte[] initVec;

        public Decryptor(EncryptTransformer.EncryptionAlgorithm algId)
        {
        }

        /// <summary>
        /// DES in CBC mode with the key given and the IV set before the call.
        /// </summary>
        public byte[] Decrypt(byte[] bytesData, byte[] bytesKey)
        {
            MemoryStream memStreamDecryptedData = new MemoryStream();
            DES des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            des.Key = bytesKey;
            des.IV = initVec;
            ICryptoTransform transform = des.CreateDecryptor();
            CryptoStream decStream = new CryptoStream(memStreamDecryptedData, transform, CryptoStreamMode.Write);
            decStream.Write(bytesData, 0, bytesData.Length);
            decStream.FlushFinalBlock();
            decStream.Close();
            return memStreamDecryptedData.ToArray();
        }

        public byte[] IV
        {
            set { initVec = value; }
        }
    }
}
