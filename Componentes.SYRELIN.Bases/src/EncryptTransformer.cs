using System.Security.Cryptography;

namespace Componentes.SYRELIN.Bases
{
    /// <summary>
    /// Builds the encrypting transform used by Encryptor (Funcao.getEncript).
    /// </summary>
    public class EncryptTransformer
    {
        public enum EncryptionAlgorithm { Des = 1 }

        private byte[] initVec;
        private byte[] encKey;

        public EncryptTransformer(EncryptionAlgorithm algId)
        {
        }

        /// <summary>
        /// DES in CBC mode. With no key, the provider's generated key is used; with no IV, the generated IV.
        /// </summary>
        public ICryptoTransform GetCryptoServiceProvider(byte[] bytesKey)
        {
            DES des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            if (bytesKey == null)
                encKey = des.Key;
            else
            {
                des.Key = bytesKey;
                encKey = des.Key;
            }
            if (initVec == null)
                initVec = des.IV;
            else
                des.IV = initVec;
            return des.CreateEncryptor();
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
