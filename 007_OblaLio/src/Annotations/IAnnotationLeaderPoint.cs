using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    /// <summary>
    /// Evaluated leader point. Its place on the leader is Index within Parent.
    /// </summary>
    public interface IAnnotationLeaderPoint : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>,
        IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation
    {
        IMoniker<IAnnotationLeaderPoint> Moniker { get; }
        IMoniker<IAnnotationLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
        IAnnotationLeaderPointDef Definition { get; }

        ILeader Parent { get; set; }

        int Index { get; }

        Point3D Location { get; }

        /// <summary>
        /// Compares attachments only, not the whole point.
        /// </summary>
        bool EqualAttachments(IAnnotationLeaderPoint other);

        /// <summary>
        /// Natural direction type
        /// Normal to polare edge is created for Tangent type
        /// For None type AnnotationLeaderPoint cannot create the natural direction. Defined by Annotation itself
        /// For Normal type tangent for polare edge is created
        /// </summary>
        AttachmentDirectionType NaturalDirectionType { get; }

        Direction Direction { get; }

        /// <summary>
        /// The evaluations this point depends on. IsDependentOn tests one evaluation against this
        /// dependency.
        /// </summary>
        ICollection<IEvaluation> Determinants { get; }

        bool IsDependentOn(IEvaluation eval);
    }
}
