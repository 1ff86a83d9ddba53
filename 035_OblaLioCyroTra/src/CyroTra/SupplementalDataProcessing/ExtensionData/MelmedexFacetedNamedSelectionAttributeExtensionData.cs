using OblaLio;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.CyroTra.Utilities;
using System.IO;

namespace CyroTra.SupplementalDataProcessing.ExtensionData
{
    /// <summary>
    /// Derived from IMelmedexExtensionData.  It is used to store mesh body faceted NS attributes.
    /// </summary>
    public class MelmedexFacetedNamedSelectionAttributeExtensionData : MelmedexAttributeExtensionData
    {
        /// <summary>
        /// Written first by Save and read first by Load; raise it when the stored layout changes.
        /// </summary>
        private const int CURRENTVERSION = 1;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal MelmedexFacetedNamedSelectionAttributeExtensionData() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="meshBody">Mesh body.</param>
        public MelmedexFacetedNamedSelectionAttributeExtensionData(IMesh meshBody)
        {
            // Only the moniker is kept, so the mesh body is found again through it after loading.
            MeshBodyMoniker = meshBody.Moniker;
        }

        /// <summary>
        /// Gets the extension data type.
        /// </summary>
        public override eExtensionDataType ExtensionDataType
        {
            get { return eExtensionDataType.FacetedNamedSelection; }
        }

        /// <summary>
        /// Mesh body moniker.
        /// </summary>
        public IMoniker MeshBodyMoniker { get; private set; }

        #region Persistence

        /// <summary>
        /// Saving.
        /// </summary>
        /// <param name="writer">Writer.</param>
        public override void Save(BinaryWriter writer)
        {
            // Order is version, then moniker string; Load must read in the same order.
            writer.Write(CURRENTVERSION);
            var monikerString = MonikerUtilities.MonikerToString(MeshBodyMoniker);
            writer.Write(monikerString);
        }

        /// <summary>
        /// Loading.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public override void Load(BinaryReader reader)
        {
            // The version is read to keep the stream position right, but every version is read
            // with the same layout.
            var fileVersion = reader.ReadInt32();
            var monikerString = reader.ReadString();
            MeshBodyMoniker = MonikerUtilities.MonikerFromString(monikerString);
        }

        #endregion //Persistence
    }
}
