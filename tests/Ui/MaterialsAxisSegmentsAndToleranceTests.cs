using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A library material with no Properties element still loads
    /// (DefaultMaterials); an axis with both ends takes its default height from the start, as the
    /// points overload does (DerivedGeometryHelper); a reversed line segment runs the other way
    /// (DerivedLineSegment); mid-plane segments on opposite relation bits are not equal
    /// (DerivedMidPlaneSegment); a copied Basic tolerance never carries the envelope flag
    /// (DimensionTolerance).
    /// </summary>
    public class MaterialsAxisSegmentsAndToleranceTests
    {
        [Fact]
        public void ALibraryMaterialWithNoPropertiesStillLoads()
        {
            var table = XmlNoNamespaceWriter.FromXmlString<MaterialTableFromXMLProxy>(
                "<ALGOR_MatML_Doc><material name=\"Felt\" /></ALGOR_MatML_Doc>");

            MaterialFromXML material = table.materials[0].GetMaterialFromXML();
            Assert.Equal("Felt", material.Name);
        }

        [Fact]
        public void AnAxisWithBothEndsTakesItsDefaultHeightFromTheStart()
        {
            var plane = new Plane(Point3D.Origin, Direction.DirZ);

            Assert.True(DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(
                new Point3D(0, 0, 1), new Point3D(0, 0, 3), plane, out Interval range, out double height));
            Assert.Equal(1, height);
            Assert.Equal(new Interval(1, 3), range);
        }

        [Fact]
        public void AReversedLineSegmentRunsTheOtherWay()
        {
            var a = Fake.Of<IDerivedProjectedTrimmedCurve>((m, args) => null);
            var b = Fake.Of<IDerivedProjectedTrimmedCurve>((m, args) => null);

            var reversed = (DerivedLineSegment)new DerivedLineSegment(a, b).GetReversedCopy();
            Assert.Equal(new IDerivedGeometry[] { b, a }, reversed.Items);
        }

        [Fact]
        public void MidPlaneSegmentsOnOppositeRelationBitsAreNotEqual()
        {
            var a = Fake.Of<IDerivedProjectedTrimmedCurve>((m, args) => null);
            var b = Fake.Of<IDerivedProjectedTrimmedCurve>((m, args) => null);

            Assert.False(new DerivedMidPlaneSegment(a, b, true).Equals((IDerivedGeometry)new DerivedMidPlaneSegment(a, b, false)));
        }

        [Fact]
        public void ACopiedBasicToleranceNeverCarriesTheEnvelopeFlag()
        {
            var basic = new DimensionTolerance(DimensionToleranceType.Basic);

            Assert.False(new DimensionTolerance(basic, specialEnvelopeRequirement: true).SpecialEnvelopeRequirement);
        }
    }
}
