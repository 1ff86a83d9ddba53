using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Dragging the last or the first copy of a straight pattern with a removed copy
    /// finds the steps that put it where it was dragged (LinearPatternGenerator); mass properties of a mesh can be
    /// remapped and frozen (MassPropertiesDerivedValue); the frame of a measurement in the negative Y direction is
    /// right-handed (MeasurementDirectionHelper); undo of a mesh's new material brings back the old one (MeshDef);
    /// toggling a modification option keeps the spline profile options (ModificationOptions).
    /// </summary>
    [Collection("Session")]
    public class PatternDragMassPropertiesAndMeshUndoTests
    {
        [Fact]
        public void DraggingACopyOfAPatternWithARemovedCopyFindsTheSteps()
        {
            // Four copies a unit apart, the second removed: copies stand at 0, 2 and 3.
            var removed = Fake.Of<IPatternMember>((m, args) => m.Name == "get_IsDeleted" ? (object)true : null);
            var generator = new LinearPatternGenerator(new Vector(1, 0, 0), 4, Vector.Zero, 1,
                new Dictionary<int, IPatternMember> { { 1, removed } });

            // The last copy, at 3, dragged to 6 while the first stays: steps of 2.
            var last = (LinearPatternGenerator)generator.Transform(Matrix.CreateTranslation(new Vector(3, 0, 0)), 2, new List<int>());
            Assert.Equal(new Vector(2, 0, 0), last.StepX);

            // The first copy, at 0, dragged to -3 while the last stays: steps of 2.
            var first = (LinearPatternGenerator)generator.Transform(Matrix.CreateTranslation(new Vector(-3, 0, 0)), 0, new List<int>());
            Assert.Equal(new Vector(2, 0, 0), first.StepX);
        }

        [Fact]
        public void MassPropertiesOfAMeshAreRemappedToTheOtherMesh()
        {
            IMesh oldMesh = Mesh(out IMoniker<IMesh> oldMoniker);
            IMesh newMesh = Mesh(out IMoniker<IMesh> newMoniker);
            var map = new Dictionary<IMoniker, IMoniker> { { oldMoniker, newMoniker } };

            Assert.True(MassPropertiesDerivedValue.Create(oldMesh).TryCreateRemappedCopy(m => map[m], out IDerivedValue<MassProperties> copy));
            Assert.True(copy.Equals(MassPropertiesDerivedValue.Create(newMesh)));
        }

        [Fact]
        public void MassPropertiesOfAMeshThatIsNotFrozenKeepTheMesh()
        {
            IMesh mesh = Mesh(out _);
            var value = MassPropertiesDerivedValue.Create(mesh);

            Assert.True(value.Equals(value.GetFrozenCopy(null, eval => false)));
        }

        [Fact]
        public void AMeasurementInTheNegativeYDirectionHasARightHandedFrame()
        {
            var plane = new Plane(Point3D.Origin, Direction.DirZ);

            Assert.True(MeasurementDirectionHelper.TryGetMeasurementDirections(MeasurementDirection.NegativeY, plane,
                out Direction dirX, out Direction dirY, out Direction dirZ));
            Assert.Equal(Direction.Cross(dirX, dirY), dirZ);
        }

        [Fact]
        public void UndoOfAMeshsNewMaterialBringsBackTheOldOne()
        {
            var session = Session.Current;
            OblaLio.Tests.Document.SessionUndoTests.StartModelerAndUndo();
            IDesign design = null;
            TemporaryDocumentHolder holder = null;
            Assert.True(session.ExecuteCommand("New Design", delegate
            {
                design = session.CreateEmptyDesign("Meshed");
                holder = new TemporaryDocumentHolder(design.Context.Document);
                UndoManagerBase.Instance.ActiveDocument = design.Context.Document;
            }));
            try
            {
                MeshDef meshDef = null;
                Assert.True(session.ExecuteCommand("Create Mesh", delegate
                {
                    meshDef = new MeshDef(design.RootPart.Definition, Matrix.Identity);
                }));
                IMaterial material = null;
                Assert.True(session.ExecuteCommand("Set Material", delegate
                {
                    material = BodyMaterial.Create(DocumentSettings.GetDocumentSettings(design.Context), "Felt", 1200);
                    meshDef.MaterialId = material.Id;
                }));
                Assert.Equal(material.Id, meshDef.MaterialId);

                session.Undo(1);
                // Undo puts the definition backed up before the change back into the document.
                var restored = (MeshDef)design.Context.Document.GetDefinition(meshDef.Id);
                Assert.True(restored.MaterialId.IsEmpty);
            }
            finally
            {
                holder?.Dispose();
            }
        }

        [Fact]
        public void TogglingAModificationOptionKeepsTheSplineProfileOptions()
        {
            var spline = new SplineProfileOptions("Tight", "Loose", 3, 5);
            var options = new ModificationOptions(true, true, true, false).GetChangedSplineOptions(spline);

            Assert.Equal(spline, options.GetToggledMirror().SplineProfileOptions);
            Assert.Equal(spline, options.GetToggledOffset().SplineProfileOptions);
            Assert.Equal(spline, options.GetToggledConnectivity().SplineProfileOptions);
        }

        /// <summary>
        /// A mesh and its moniker, which resolves to it and is its own typed moniker.
        /// </summary>
        private static IMesh Mesh(out IMoniker<IMesh> moniker)
        {
            IMesh mesh = null;
            IMoniker<IMesh> self = null;
            self = Fake.Of<IMoniker<IMesh>>((m, args) =>
                m.Name == "Resolve" ? mesh : m.Name == "ConvertToTypedMoniker" ? (object)self : null);
            mesh = Fake.Of<IMesh>((m, args) => m.Name == "get_Moniker" ? self : null);
            moniker = self;
            return mesh;
        }
    }
}
