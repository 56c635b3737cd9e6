using Android.Security.Keystore;
using AndroidX.Core.Hardware.Fingerprint;
using Javax.Crypto;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    /// <summary>
    /// Builds the CryptoObject that a fingerprint scan unlocks: an AES/CBC/PKCS7 cipher over a key
    /// kept in the AndroidKeyStore. The key is made on first use.
    /// </summary>
    public class CryptoObjectHelper
    {
        private const string KEY_NAME = "fingerprint_key";
        private const string KEYSTORE_NAME = "AndroidKeyStore";
        private static readonly string Transformation = KeyProperties.KeyAlgorithmAes + "/" + KeyProperties.BlockModeCbc + "/" + KeyProperties.EncryptionPaddingPkcs7;

        public FingerprintManagerCompat.CryptoObject BuildCryptoObject()
        {
            var keyStore = Java.Security.KeyStore.GetInstance(KEYSTORE_NAME);
            keyStore.Load(null);
            Java.Security.IKey key = keyStore.GetKey(KEY_NAME, null) ?? CreateKey();

            Cipher cipher = Cipher.GetInstance(Transformation);
            cipher.Init(CipherMode.EncryptMode, key);
            return new FingerprintManagerCompat.CryptoObject(cipher);
        }

        private Java.Security.IKey CreateKey()
        {
            var keyGenerator = KeyGenerator.GetInstance(KeyProperties.KeyAlgorithmAes, KEYSTORE_NAME);
            keyGenerator.Init(new KeyGenParameterSpec.Builder(KEY_NAME, KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
                    .SetBlockModes(KeyProperties.BlockModeCbc)
                    .SetUserAuthenticationRequired(true)
                    .SetEncryptionPaddings(KeyProperties.EncryptionPaddingPkcs7)
                    .Build());
            return keyGenerator.GenerateKey();
        }
    }
}
