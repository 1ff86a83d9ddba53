using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using SCGeometry = OblaLio.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for MoveImprintEdge command
    /// </summary>
    public class MoveImprintEdgeOptions : ModificationOptions
    {
        /// <summary>
        /// Initializes a MoveImprintEdgeOptions instance
        /// </summary>
        public MoveImprintEdgeOptions()
        {
        }

        /// <inheritdoc cref="Document.MoveImprintEdgeOptions.PivotPoints"/>
        public IDictionary<OblaLio.INominalFace, SCGeometry.Point3D> PivotPoints { get; set; }

        /// <inheritdoc cref="Document.MoveImprintEdgeOptions.SkipMinimumThresholdCheck"/>
        public bool SkipMinimumThresholdCheck { get; set; }

        /// <inheritdoc cref="Document.MoveImprintEdgeOptions.PullSymmetric"/>
        public bool PullSymmetric { get; set; }

        /// <inheritdoc cref="Document.MoveImprintEdgeOptions.Copy"/>
        public bool Copy { get; set; }

        /// <inheritdoc cref="Document.MoveImprintEdgeOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }

        /// <inheritdoc cref="Document.MoveImprintEdgeOptions.RemoveOriginEdges"/>
        public bool RemoveOriginEdges { get; set; }

        /// <inheritdoc cref="Document.MoveImprintEdgeOptions.Mode"/>
        public MoveImprintEdgeMode Mode { get; set; }
    }
}
