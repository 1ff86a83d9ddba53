using System;
using System.IO;
using CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData
{
    /// <summary>
    /// Base of the extension data kept with an attribute reference. The attribute writes the
    /// ExtensionDataType before the data, and CreateExtensionData gives the empty data of that
    /// type for Load to fill.
    /// </summary>
    public abstract class MelmedexAttributeExtensionData : IMelmedexAttributeExtensionData
    {
        public abstract eExtensionDataType ExtensionDataType { get; }

        public abstract void Save(BinaryWriter writer);

        public abstract void Load(BinaryReader reader);

        public static MelmedexAttributeExtensionData CreateExtensionData(eExtensionDataType dataType)
        {
            switch (dataType)
            {
                case eExtensionDataType.CrossSectionData:
                    return new MelmedexCrossSectionAttributeExtensionData();
                case eExtensionDataType.FacetedNamedSelection:
                    return new MelmedexFacetedNamedSelectionAttributeExtensionData();
                default:
                    throw new NotSupportedException(dataType.ToString());
            }
        }
    }
}
