namespace SyreNor.TransferObjects
{
    using SyreNor.Utilities;

    /// <summary>
    /// One cross section definition of the assembly, made from the cross section of a beam. Its
    /// profile name is the name of the definition attribute; when another definition already has
    /// that name, the definition is renamed, and so is the cross section that refers to it.
    /// </summary>
    internal class TransferCrossSectionDefinition
    {
        private readonly TransferCrossSection _crossSection;

        public TransferCrossSectionDefinition(TransferCrossSection crossSection)
        {
            _crossSection = crossSection;
            ProfileName = crossSection.CrossSectionName;
        }

        public string ProfileName { get; private set; }

        public string CrossSectionName
        {
            get { return _crossSection.CrossSectionName; }
        }

        public uint SectionId
        {
            get { return _crossSection.SectionId; }
        }

        public void SetUniqueCrossSectionName(string name)
        {
            ProfileName = name;
            _crossSection.CrossSectionName = name;
        }

        /// <summary>
        /// Another definition under the same name of a different section.
        /// </summary>
        public bool IsNonUniqueDefinition(TransferCrossSectionDefinition other)
        {
            return other != null && other.ProfileName == ProfileName && other.SectionId != SectionId;
        }

        /// <summary>
        /// The definition attribute's value: the section definition XML.
        /// </summary>
        public string CreateSectionDefinition()
        {
            return XmlHelper.GetSectionDefinitionXml(SectionId, ProfileName, _crossSection.Definition, _crossSection.Properties);
        }

        /// <summary>
        /// Two definitions are equal when they have the same name and the same section.
        /// </summary>
        public override bool Equals(object obj)
        {
            TransferCrossSectionDefinition other = obj as TransferCrossSectionDefinition;
            return other != null && other.ProfileName == ProfileName && other.SectionId == SectionId;
        }

        public override int GetHashCode()
        {
            return SectionId.GetHashCode();
        }
    }
}
