// Stand-in for Mono.Android: the AndroidKeyStore and javax.crypto. Keys live in the device's memory; a key that
// needs the user's authentication is usable only within its validity after the device lock was confirmed.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Android.Security.Keystore;

namespace Java.Security
{
    public interface IKey : Android.Runtime.IJavaObject { }

    public class KeyStore : Java.Lang.Object
    {
        internal static readonly Dictionary<string, Javax.Crypto.SecretKey> Keys = new Dictionary<string, Javax.Crypto.SecretKey>();

        public interface ILoadStoreParameter : Android.Runtime.IJavaObject { }

        public static KeyStore GetInstance(string type) => new KeyStore();

        public void Load(ILoadStoreParameter param) { }

        public IKey GetKey(string alias, char[] password) => Keys.TryGetValue(alias, out var key) ? key : null;
    }

    public class GeneralSecurityException : Java.Lang.Exception
    {
        public GeneralSecurityException(string message) : base(message) { }
    }
}

namespace Java.Security.Spec
{
    public interface IAlgorithmParameterSpec { }
}

namespace Javax.Crypto
{
    public enum CipherMode
    {
        EncryptMode = 1,
    }

    public interface ISecretKey : Java.Security.IKey { }

    internal sealed class SecretKey : Java.Lang.Object, ISecretKey
    {
        public byte[] Bytes;
        public KeyGenParameterSpec Spec;
    }

    public class KeyGenerator : Java.Lang.Object
    {
        private KeyGenParameterSpec spec;

        public static KeyGenerator GetInstance(string algorithm, string provider) => new KeyGenerator();

        public void Init(Java.Security.Spec.IAlgorithmParameterSpec @params) => spec = @params as KeyGenParameterSpec;

        public ISecretKey GenerateKey()
        {
            var key = new SecretKey { Bytes = RandomNumberGenerator.GetBytes(32), Spec = spec };
            if (spec != null)
            {
                Java.Security.KeyStore.Keys[spec.Alias] = key;
            }
            return key;
        }
    }

    public class Cipher : Java.Lang.Object
    {
        private SecretKey key;
        private CipherMode mode;

        public static Cipher GetInstance(string transformation) => new Cipher();

        public void Init(CipherMode opmode, Java.Security.IKey key)
        {
            this.key = key as SecretKey ?? throw new Java.Security.GeneralSecurityException("Unknown key");
            mode = opmode;
            var spec = this.key.Spec;
            if (spec != null && spec.UserAuthenticationRequired && spec.ValiditySeconds > 0 && !Android.Device.Current.UserAuthenticatedWithin(spec.ValiditySeconds))
            {
                throw new UserNotAuthenticatedException();
            }
        }

        public byte[] DoFinal(byte[] input)
        {
            using var aes = Aes.Create();
            aes.Key = key.Bytes;
            aes.IV = new byte[16];
            return mode == CipherMode.EncryptMode ? aes.EncryptCbc(input, aes.IV) : aes.DecryptCbc(input, aes.IV);
        }
    }
}

namespace Android.Security.Keystore
{
    public class KeyGenParameterSpec : Java.Lang.Object, Java.Security.Spec.IAlgorithmParameterSpec
    {
        internal string Alias;
        internal bool UserAuthenticationRequired;
        internal int ValiditySeconds = -1;

        public class Builder : Java.Lang.Object
        {
            private readonly KeyGenParameterSpec spec = new KeyGenParameterSpec();

            public Builder(string keystoreAlias, KeyStorePurpose purposes) { spec.Alias = keystoreAlias; }

            public KeyGenParameterSpec Build() => spec;

            public Builder SetBlockModes(params string[] blockModes) => this;

            public Builder SetEncryptionPaddings(params string[] paddings) => this;

            public Builder SetUserAuthenticationRequired(bool required)
            {
                spec.UserAuthenticationRequired = required;
                return this;
            }

            public Builder SetUserAuthenticationValidityDurationSeconds(int seconds)
            {
                spec.ValiditySeconds = seconds;
                return this;
            }
        }
    }

    public class KeyPermanentlyInvalidatedException : Java.Lang.Exception { }

    public abstract class KeyProperties : Java.Lang.Object
    {
        public const string BlockModeCbc = "CBC";
        public const string EncryptionPaddingPkcs7 = "PKCS7Padding";
        public const string KeyAlgorithmAes = "AES";
    }

    [Flags]
    public enum KeyStorePurpose
    {
        Encrypt = 1,
        Decrypt = 2,
    }

    public class UserNotAuthenticatedException : Java.Lang.Exception { }
}
