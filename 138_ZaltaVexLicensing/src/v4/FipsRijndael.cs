/*
 * Provides a Rijndael algorithm whose encryptors and decryptors are built directly as
 * RijndaelManagedTransform objects, through a non-public constructor found by reflection.
 * CreateEncryptor and CreateDecryptor both go through NewEncryptor, which fills in a missing key
 * or IV with random bytes and passes the instance's block size, padding and feedback size to the
 * transform. Key and IV generation share one static random source.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace ZaltaVex.Licensing.v4
{
    class FipsRijndael : Rijndael
    {
        /// <summary>
        /// Shared by GenerateKey, GenerateIV and NewEncryptor to fill any missing key or IV.
        /// </summary>
        private static readonly RNGCryptoServiceProvider _rng = new RNGCryptoServiceProvider();

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            // The last argument, 0 here and 1 in CreateDecryptor, is passed to the transform's
            // direction parameter.
            return NewEncryptor(rgbKey, ModeValue, rgbIV, FeedbackSizeValue, 0);
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            return NewEncryptor(rgbKey, ModeValue, rgbIV, FeedbackSizeValue, 1);
        }

        public override void GenerateKey()
        {
            // KeySizeValue is in bits, so a 256-bit key gives a 32-byte array.
            KeyValue = new byte[KeySizeValue / 8];
            _rng.GetBytes(KeyValue);
        }
        public override void GenerateIV()
        {
            // A 128-bit block gives a 16-byte IV.
            IVValue = new byte[BlockSizeValue / 8];
            _rng.GetBytes(IVValue);
        }

        private ICryptoTransform NewEncryptor(byte[] rgbKey, CipherMode mode, byte[] rgbIV, int feedbackSize, int encryptMode)
        {
            // We need to return the interface, and construct the appropriate implementation
            if (rgbKey == null)
            {
                rgbKey = new byte[KeySizeValue / 8];
                _rng.GetBytes(rgbKey);
            }
            // ECB mode uses no IV, so a random one is made only for the other modes.
            if (mode != CipherMode.ECB && rgbIV == null)
            {
                rgbIV = new byte[BlockSizeValue / 8];
                _rng.GetBytes(rgbIV);
            }

            Type clr = typeof(RijndaelManagedTransform);
            // The constructor is matched by its parameter list; the last parameter is compared by
            // type name, not by type.
            System.Reflection.ConstructorInfo[] ctors = clr.GetConstructors(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (System.Reflection.ConstructorInfo ctor in ctors)
            {
                System.Reflection.ParameterInfo[] parameters = ctor.GetParameters();
                if (parameters == null || parameters.Length != 7)
                    continue;
                if (parameters[0].ParameterType != typeof(byte[]))
                    continue;
                if (parameters[1].ParameterType != typeof(CipherMode))
                    continue;
                if (parameters[2].ParameterType != typeof(byte[]))
                    continue;
                if (parameters[3].ParameterType != typeof(int))
                    continue;
                if (parameters[4].ParameterType != typeof(int))
                    continue;
                if (parameters[5].ParameterType != typeof(PaddingMode))
                    continue;
                if (parameters[6].ParameterType.Name != "RijndaelManagedTransformMode")
                    continue;
                // The block size comes from this instance, and the feedback size from the caller.
                return ctor.Invoke(new object[] { rgbKey, mode, rgbIV, BlockSizeValue, feedbackSize, PaddingValue, encryptMode }) as ICryptoTransform;
            }
            // Reached when no non-public constructor has the expected seven parameters.
            throw new NotSupportedException();
        }
    }
}
