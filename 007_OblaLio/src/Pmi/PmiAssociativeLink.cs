using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A link from an annotation to the annotation of id <see cref="Id"/>, with what it ties and
    /// how it is placed.
    /// </summary>
    [Serializable]
    public class PmiAssociativeLink
    {
        public PmiAssociativeLink(int id, AssociativeType associativeType, AssociativeProjectionMode projectionMode)
        {
            Id = id;
            AssociativeType = associativeType;
            ProjectionMode = projectionMode;
        }

        public int Id { get; set; }

        public AssociativeType AssociativeType { get; set; }

        public AssociativeProjectionMode ProjectionMode { get; set; }
    }
}
