using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Methods for supporting legacy add-ins
    /// </summary>
    public class FormMethods
    {
        #region Static accessor
        /// <summary>
        /// Created lazily on first use; concurrent first calls may each create one.
        /// </summary>
        private static UnsupportedFormMethodsStatic factory;
        private static UnsupportedFormMethodsStatic Static =>
            factory ?? (factory = SingleCall.Create<UnsupportedFormMethodsStatic>());
        #endregion

        /// <summary>
        /// Identify a form from an ICollection.
        /// </summary>
        public static ISheetMetalForm IdentifyForm(ICollection<DesignFace> desFaces)
        {
            // Returns null when identification does not yield exactly one form.
            return Static.IdentifyForm(desFaces);
        }
    }
}
