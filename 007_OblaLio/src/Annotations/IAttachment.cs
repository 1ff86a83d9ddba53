/*
 * Declares an evaluated attachment with a point, a natural direction type and a direction. It also
 * lists the evaluations it depends on and compares itself with another attachment.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    public interface IAttachment : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>,
        IHasMoniker<IAttachment>, IValidEvaluation
    {
        IMoniker<IAttachment> Moniker { get; }
        IMoniker<IAttachment> GetTargetMoniker(IEvalContext sourceContext);
        IAttachmentDef Definition { get; }

        bool Equals(IAttachment other);

        /// <summary>
        /// TryUpdatePoint and TryUpdateDirection sit beside the Point and Direction properties.
        /// They hand back a value through an out parameter, and the Boolean result tells callers
        /// whether to use it.
        /// </summary>
        bool TryUpdatePoint(out Point3D point);

        Point3D Point { get; }

        /// <summary>
        /// Natural direction type
        /// </summary>
        AttachmentDirectionType NaturalDirectionType { get; }

        bool TryUpdateDirection(out Direction direction);

        Direction Direction { get; }

        ICollection<IEvaluation> Determinants { get; }

        bool IsDependentOn(IEvaluation eval);
    }
}
