using System;
using System.Linq;

using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    internal static class BarcodeHelper
    {
        /// <summary>
        /// Copies a single barcode label under its own parent and returns the first copied
        /// annotation as a barcode label.
        /// </summary>
        public static IBarcodeLabel Copy(IBarcodeLabel barcode)
        {
            // Any failure during the copy is rethrown as InvalidOperationException, and the inner
            // exception is not kept.
            try
            {
                // Returns null if the copy yields nothing, or if the first result is not a barcode
                // label.
                return AnnotationHelper
                    .CopyAnnotations(ListHelper.List<IEvaluation>(barcode), barcode.Parent)
                    .FirstOrDefault() as IBarcodeLabel;
            }
            catch (Exception)
            {
                throw new InvalidOperationException("An error occurred while copying the barcode.");
            }
        }
    }
}
