/*
 * A generator named "None" whose supported barcode list is always empty; GetGenerator returns the
 * one shared instance created by the static field initializer.
 */
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    class NoneBarcodeGenerator : BarcodeGenerator
    {
        public static BarcodeGenerator GetGenerator
        {
            get
            {
                return generator;
            }
        }

        public override string Name => "None";
        public override IEnumerable<BarcodeType> SupportedBarcodes { get { yield break; } }

        static NoneBarcodeGenerator generator = new NoneBarcodeGenerator();
    }
}
