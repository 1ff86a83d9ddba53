/*
 * Holds one pairing of a master face signature with a copy signature, together with an integer
 * offset and a matrix; all four values are set once by the constructor and only read afterwards
 * through matching properties.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    // Captures a structure that is similar to another existing structure but not identical
    internal class FaceSignatureMatch
    {
        private readonly FaceSignature masterSignature;
        private readonly FaceSignature copySignature;
        private readonly int copyOffset;
        private readonly Matrix transToCopy;

        /// <summary>
        /// Stores each argument as given with no checks, so a null signature or matrix reaches
        /// whoever reads the corresponding property.
        /// </summary>
        public FaceSignatureMatch(FaceSignature masterSignature, FaceSignature copySignature, int copyOffset, Matrix transToCopy)
        {
            this.masterSignature = masterSignature;
            this.copySignature = copySignature;
            this.copyOffset = copyOffset;
            this.transToCopy = transToCopy;
        }

        public FaceSignature MasterSignature
        {
            get
            {
                return masterSignature;
            }
        }

        public FaceSignature CopySignature
        {
            get
            {
                return copySignature;
            }
        }

        public int CopyOffset
        {
            get
            {
                return copyOffset;
            }
        }

        public Matrix TransToCopy
        {
            get
            {
                return transToCopy;
            }
        }
    }

}
