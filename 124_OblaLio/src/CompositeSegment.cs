/*
 * Mutable value type that bundles one composite segment's plane, curve, type, index, alignment
 * data and optional pivot index. Copies are independent, so changing a property on a copy leaves
 * the stored element unchanged.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    public struct CompositeSegment
    {
        public IPlane Plane { get; set; }
        public ITrimmedCurve Curve { get; set; }
        public CompositeSegmentType Type { get; set; }
        public int SectionSegmentIndex { get; set; }
        public bool Associative { get; set; }
        public Matrix AlignmentTransform { get; set; }
        public ILine ArcParamLine { get; set; }
        public Pair<Point3D, Point3D>? AlignedSegmentPoints { get; set; }
        public int? PerfectPivotIndex { get; set; }
    }
}
