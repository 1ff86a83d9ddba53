/*
 * Extension data on an attribute, exposing only its extension data type.
 */
namespace OblaLio.ElroNia.SupplementalDataReferences
{
    public interface IMelmedexAttributeExtensionData
    {
        eExtensionDataType ExtensionDataType { get; }
    }
}
