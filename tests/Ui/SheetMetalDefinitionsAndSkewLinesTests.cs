using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A hem definition saved through ISerializable writes its own fields
    /// (SheetMetalHem); junctions that differ only in their gap are not equal (SheetMetalJunction);
    /// a face with no outer loop gives an empty outer curve loop (SheetMetalFormHelper); a cycle in
    /// the unfold dependencies gives no transform instead of a walk that never ends
    /// (SheetMetalUnfoldInfoDef); a bend body whose cut copy failed clears (UnfoldCache); two nearly
    /// parallel skew lines do not intersect (the skew test of SheetMetalGeometry, as CurvesHelper
    /// has it). Definitions are made as loading makes them, without a document, and given the
    /// tables their constructor would by reflection.
    /// </summary>
    public class SheetMetalDefinitionsAndSkewLinesTests
    {
        internal static void SetField(object target, string name, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new System.MissingFieldException(name);
        }

        [Fact]
        public void AHemDefinitionSavedThroughISerializableWritesItsOwnFields()
        {
            var definition = (SheetMetalHemDef)FormatterServices.GetUninitializedObject(typeof(SheetMetalHemDef));
            SetField(definition, "objectParameterMap", new Dictionary<ExtensibleEnum<SheetMetalHemParameterType>, ISheetMetalObjectParameterValue>());
            SetField(definition, "faces", new Set<IMoniker<INominalFace>>());
            var info = new SerializationInfo(typeof(SheetMetalHemDef), new FormatterConverter());

            ((ISerializable)definition).GetObjectData(info, new StreamingContext());

            var names = new List<string>();
            foreach (SerializationEntry entry in info)
                names.Add(entry.Name);
            Assert.Contains("faces", names);
        }

        [Fact]
        public void JunctionsThatDifferOnlyInTheirGapAreNotEqual()
        {
            ISheetMetalJunction JunctionWithGap(double gap) => Fake.Of<ISheetMetalJunction>((m, a) =>
                m.Name == "get_JunctionGap" ? gap : m.Name == "get_BendSteps" ? new List<SheetMetalBendStep>() : (object)null);

            Assert.False(SheetMetalJunction.EqualParameters(JunctionWithGap(0.001), JunctionWithGap(0.002)));
        }

        [Fact]
        public void AFaceWithNoOuterLoopHasAnEmptyOuterCurveLoop()
        {
            IFace face = Fake.Of<IFace>((m, a) => m.Name == "get_Loops" ? new List<ILoop>() : null);
            INominalFace nomFace = Fake.Of<INominalFace>((m, a) => m.Name == "get_ModelerFace" ? face : null);

            Assert.Empty(SheetMetalFormHelper.GetOuterCurveLoop(nomFace));
        }

        [Fact]
        public void ACycleOfUnfoldDependenciesGivesNoTransform()
        {
            IMoniker<INominalBody> a = Fake.Of<IMoniker<INominalBody>>((m, args) => null);
            IMoniker<INominalBody> b = Fake.Of<IMoniker<INominalBody>>((m, args) => null);
            var definition = (SheetMetalUnfoldInfoDef)FormatterServices.GetUninitializedObject(typeof(SheetMetalUnfoldInfoDef));
            SetField(definition, "unfoldTransforms", new Dictionary<IMoniker<INominalBody>, Matrix>());
            SetField(definition, "unfoldDependency", new Dictionary<IMoniker<INominalBody>, IMoniker<INominalBody>> { [a] = b, [b] = a });
            SetField(definition, "unfoldBendTransforms", new Dictionary<IMoniker<INominalBody>, Matrix> { [a] = Matrix.Identity, [b] = Matrix.Identity });

            System.Threading.Tasks.Task<Matrix> transform = System.Threading.Tasks.Task.Run(() => definition.GetTransform(a));
            Assert.True(transform.Wait(10000), "GetTransform did not return");
            Assert.Null(transform.Result);
        }

        [Fact]
        public void ABendBodyWhoseCutCopyFailedClears()
        {
            ISolidBody solid = Fake.Of<ISolidBody>((m, a) => null);
            INominalForm form = Fake.Of<INominalForm>((m, a) => m.Name == "get_Body" ? solid : null);
            INominalBody body = Fake.Of<INominalBody>((m, a) => m.Name == "get_Form" ? form : null);
            INominalEdge edge = Fake.Of<INominalEdge>((m, a) => m.Name == "get_Parent" ? body : null);
            ISheetMetalUnfoldInfo unfoldInfo = Fake.Of<ISheetMetalUnfoldInfo>((m, a) => null);
            var bend = new BendBody(unfoldInfo, edge, PartialBendState.Partial, Matrix.Identity, new List<INominalEdge>());

            bend.Clear(unfoldInfo);
            Assert.Null(bend.CutBendBody);
        }

        [Fact]
        public void TwoNearlyParallelSkewLinesDoNotIntersect()
        {
            var line1 = new Line(Point3D.Origin, Direction.DirX);
            var line2 = new Line(new Point3D(0, 0, 0.0001), new Vector(1, 0.00001, 0).Direction);

            Assert.Equal(LineIntersection.NonCoplanar, CurvesHelper.TryIntersectLines(line1, line2, out double par1, out double par2));
        }
    }
}
