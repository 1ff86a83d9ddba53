using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Gives enums a display label; the plural label falls back to the singular label, then to the
    /// enum name.
    /// </summary>
    interface INameMethods
    {
        /// <summary>
        /// Returns a label of the enum.
        /// </summary>
        /// <param name="plural">Whether to get the plural or singular version of the label.</param>
        /// <returns>The label of the enum.</returns>
        /// <remarks>
        /// Note that if a label is not associated (via LabelAttribute) with plural version of the enum Name, 
        /// then the plural version of the label would refer to the Singular label versions (i.e. if no singular label exists, then 
        /// the Enum "name" is used).
        /// </remarks>
        string GetLabel(bool plural);
    }
}
