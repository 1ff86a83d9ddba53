/*
 * Four tessellation settings: an Int32 quality, two double tolerances and a double maximum edge
 * length.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;

namespace OblaLio.UserInterface
{
    public struct BodyTessellationQualityInfo
    {
        public Int32 Quality;
        public Double SurfaceTol;
        public Double NormalTol;
        public Double MaxEdgeLength;
    };
}
