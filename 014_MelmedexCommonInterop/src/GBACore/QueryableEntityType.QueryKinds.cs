using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GBACore
{

    /// <summary>
    /// Enumerates what kind of query the queryable entity can be used to make.
    /// </summary>
    [Guid("763e8cc0-125d-41cf-afbd-57f1f69397a6")]
    public enum QueryableEntityType
    {
        /// <summary>
        /// Each value crosses to native code as its integer, so renumbering a member changes which
        /// entity type the engine receives.
        /// </summary>
        kGBAQTBody = 1,
        kGBAQTFace = 2,
        kGBAQTEdge = 3,
        kGBAQTParentBody = 4,
        kGBAQTBoundingBox = 5,
        kGBAQTBoundingSphere = 6,
        kGBAQTBeamProfile = 7,
        kGBAQTBeamAnchor = 8,
        kGBAQTShellSection = 9,
        kGBAQTStrengthPoint = 10,
        kGBAQTBodyNode = 11,
        kGBAQTSectionPlane = 12,
        kGBAQTAssemblyConnection = 13,
        kGBAQTPlane = 14,
        kGBAQTPart = 15,
        /// <summary>
        /// Members 16 through 100 are unused, so this member stays apart from the built-in values
        /// above.
        /// </summary>
        kGBAFirstCustomEntity_UnDocumented = 101
    }
}
