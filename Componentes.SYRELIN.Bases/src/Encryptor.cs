/*
 * Wraps an EncryptTransformer so a whole byte array is encrypted in one call, through a
 * CryptoStream writing into a MemoryStream. Any IV set beforehand is handed to the transformer.
 * After each call the Key and IV the transformer actually used are captured, so the caller can
 * read both back for decryption.
 */
using System.IO;
using System.Security.Cryptography;

namespace Componentes.SYRELIN.Bases
{
    /// <summary>
    /// Encrypts a byte array with the algorithm given (Funcao.getEncript).
    /// </summary>
    public class Encryptor
    {
        private EncryptTransformer transformer;
        private byte[] initVec;
        private byte[] encKey;

        public Encryptor(EncryptTransformer.EncryptionAlgorithm algId)
        {
            transformer = new EncryptTransformer(algId);
        }

        public byte[] Encrypt(byte[] bytesData, byte[] bytesKey)
        {
            MemoryStream memStreamEncryptedData = new MemoryStream();
            // initVec may still be null on the first call. Whatever the transformer then uses is
            // read back into initVec after encryption.
            transformer.IV = initVec;
            ICryptoTransform transform = transformer.GetCryptoServiceProvider(bytesKey);
            CryptoStream encStream = new CryptoStream(memStreamEncryptedData, transform, CryptoStreamMode.Write);
            encStream.Write(bytesData, 0, bytesData.Length);
            // FlushFinalBlock writes the final padded block. Without it the returned array would
            // lack the tail of the data.
            encStream.FlushFinalBlock();
            encKey = transformer.Key;
            initVec = transformer.IV;
            encStream.Close();
            return memStreamEncryptedData.ToArray();
        }

        public byte[] IV
        {
            get { return initVec; }
            set { initVec = value; }
        }

        public byte[] Key
        {
            get { return encKey; }
        }
    }
}
