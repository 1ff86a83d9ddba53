using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// The options of a MoveImprintEdgesCommand: for a pivot pull, the far end each tangent face
    /// turns about; whether the minimum pull distance is not checked (a pull driven by a dimension);
    /// and the modification options (mirror, connectivity and offset relationships kept).
    /// </summary>
    public sealed class MoveImprintEdgesOptions
    {
        public MoveImprintEdgesOptions(IDictionary<INominalFace, Point3D> pivotEnds, bool skipMinimumThresholdCheck, ModificationOptions options)
        {
            PivotEnds = pivotEnds ?? new Dictionary<INominalFace, Point3D>();
            SkipMinimumThresholdCheck = skipMinimumThresholdCheck;
            Options = options;
        }

        /// <summary>The far end each tangent face of a pivot pull turns about.</summary>
        public IDictionary<INominalFace, Point3D> PivotEnds { get; private set; }

        /// <summary>Whether the minimum pull distance is not checked.</summary>
        public bool SkipMinimumThresholdCheck { get; private set; }

        /// <summary>Which relationships the pull keeps.</summary>
        public ModificationOptions Options { get; private set; }
    }
}
