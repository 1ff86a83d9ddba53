using System.IO;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.SupplementalDataProcessing.CrossSections;

namespace OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData
{
    /// <summary>
    /// The section of a beam body kept with its cross section attribute: the section id, its name
    /// and the section data made for it.
    /// </summary>
    public class MelmedexCrossSectionAttributeExtensionData : MelmedexAttributeExtensionData
    {
        private const int CURRENTVERSION = 1;

        internal MelmedexCrossSectionAttributeExtensionData()
        {
            SectionAttributeData = new SectionAttributeData();
        }

        public MelmedexCrossSectionAttributeExtensionData(uint sectionId, string sectionName, SectionAttributeData sectionAttributeData)
        {
            SectionId = sectionId;
            SectionName = sectionName;
            SectionAttributeData = sectionAttributeData;
        }

        public override eExtensionDataType ExtensionDataType
        {
            get { return eExtensionDataType.CrossSectionData; }
        }

        public uint SectionId { get; private set; }

        public string SectionName { get; private set; }

        public SectionAttributeData SectionAttributeData { get; private set; }

        #region Persistence

        /// <summary>
        /// The section's strings are written; its offset and alignment value collections belong to
        /// the attributes made from them and are not.
        /// </summary>
        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);
            writer.Write(SectionId);
            writer.Write(SectionName ?? string.Empty);
            writer.Write(SectionAttributeData.IsValid);
            writer.Write(SectionAttributeData.SectionOffset ?? string.Empty);
            writer.Write(SectionAttributeData.SectionAlignment ?? string.Empty);
            writer.Write(SectionAttributeData.SectionDefinition ?? string.Empty);
        }

        public override void Load(BinaryReader reader)
        {
            reader.ReadInt32();
            SectionId = reader.ReadUInt32();
            SectionName = reader.ReadString();
            SectionAttributeData = new SectionAttributeData
            {
                IsValid = reader.ReadBoolean(),
                SectionOffset = reader.ReadString(),
                SectionAlignment = reader.ReadString(),
                SectionDefinition = reader.ReadString()
            };
        }

        #endregion //Persistence
    }
}
