namespace SyreNor.TransferObjects
{
    using System.Collections.Generic;
    using System.Linq;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using RenbeNo;
    using SyreNor.Utilities;

    /// <summary>
    /// The cross section of one beam master: its section source and id, its section definition and
    /// properties, and the offset and alignment values handed over for the beam body and its edges.
    /// A beam with no section source, no profile or no section properties gives an invalid section.
    /// </summary>
    internal class TransferCrossSection
    {
        private readonly Matrix _transform;
        private readonly double[] _offset;

        public TransferCrossSection(Beam beam, IdTable idTable, Matrix transform)
        {
            Beam = beam;
            _transform = transform;
            SectionSource = beam.SectionSource;
            if (SectionSource == null)
                return;

            Definition = ArbitrarySection.GetSection(beam);
            Properties = beam.SectionProperties;
            if (Definition == null || Properties == null)
                return;

            SectionId = idTable.GetSectionId(SectionSource);
            Part sectionPart = SectionSource as Part;
            SectionName = sectionPart != null && !string.IsNullOrEmpty(sectionPart.Name) ? sectionPart.Name : beam.Name;
            CrossSectionName = SectionName;
            SectionFrame = beam.SectionFrame;
            _offset = XmlHelper.GetOffsetDoubleColl(beam, Definition, SectionFrame);
            IsValid = true;
        }

        public Beam Beam { get; private set; }

        public DocObject SectionSource { get; private set; }

        public SectionDefinition Definition { get; private set; }

        public SectionProperties Properties { get; private set; }

        public uint SectionId { get; private set; }

        /// <summary>
        /// The name of the section source (the beam's name when the source has none).
        /// </summary>
        public string SectionName { get; private set; }

        /// <summary>
        /// The name of the cross section definition attribute this section refers to.
        /// </summary>
        public string CrossSectionName { get; set; }

        public Frame SectionFrame { get; private set; }

        public bool IsValid { get; private set; }

        /// <summary>
        /// The section id and the anchor offset of the beam body.
        /// </summary>
        public double[] BodyDBL
        {
            get { return XmlHelper.GetBodyDoubleColl(SectionId, _offset); }
        }

        /// <summary>
        /// The section id, the anchor offset and the section frame of the beam, the frame taken back
        /// through the beam's transform.
        /// </summary>
        public double[] CreateBeamDoubleColl()
        {
            return XmlHelper.GetBeamDoubleColl(SectionId, _offset, SectionFrame, _transform);
        }

        /// <summary>
        /// The same alignment as <see cref="CreateBeamDoubleColl"/> written as XML.
        /// </summary>
        public string AlignmentXML
        {
            get
            {
                string sectionXml = XmlHelper.GetSectionXml(SectionId);
                string offsetXml = XmlHelper.GetOffsetXml(Beam, Definition, SectionFrame);
                string sectionDefinitionXml = XmlHelper.GetSectionDefinitionXml(SectionId, CrossSectionName, Definition, Properties);
                return XmlHelper.GetBeamXml(sectionXml, offsetXml, sectionDefinitionXml, _transform.Inverse * SectionFrame);
            }
        }

        public IAnsDoubleColl GetDoubleCollWrapper(double[] values)
        {
            AnsDoubleColl collection = new AnsDoubleColl();
            foreach (double value in values)
            {
                collection.Add(value);
            }
            return collection;
        }

        /// <summary>
        /// Two sections are equal when they use the same section and the same anchor offset.
        /// </summary>
        public override bool Equals(object obj)
        {
            TransferCrossSection other = obj as TransferCrossSection;
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            if (IsValid != other.IsValid || SectionId != other.SectionId)
                return false;
            return !IsValid || _offset.SequenceEqual(other._offset);
        }

        public override int GetHashCode()
        {
            return SectionId.GetHashCode();
        }
    }
}
