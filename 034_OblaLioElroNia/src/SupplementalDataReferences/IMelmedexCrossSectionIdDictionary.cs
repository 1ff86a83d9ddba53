using OblaLio.ElroNia.ComponentReferences;
using System;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Gives each cross-section moniker a numeric section ID. Add returns the new ID, and the same
    /// ID is later looked up through GetIdFromSectionMoniker.
    /// </summary>
    public interface IMelmedexCrossSectionIdDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a new dictionary entry.
        /// </summary>
        /// <returns>Section ID of the added section.</returns>
        UInt32 Add(IMoniker sectionMoniker);

        /// <summary>
        /// Removes a cross section reference.
        /// </summary>        
        void Remove(IMoniker sectionMoniker);

        /// <summary>
        /// Gets the section id from a cross section moniker.
        /// </summary>
        UInt32 GetIdFromSectionMoniker(IMoniker sectionMoniker);
    }
}
