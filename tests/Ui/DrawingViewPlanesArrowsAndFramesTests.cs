using System;
using System.ComponentModel;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Drawing views: a front-view plane depends only on
    /// its own view's orientation; cross-section arrow handle monikers find their handle when the
    /// arrow's moniker is a new but equal instance; offset frames on one view compare their custom
    /// frames, and one without a view depends on no view; the rendering-mode converter writes null
    /// as text; an annotation frame proxy copied with a remap follows the remapped note; a view
    /// looks its cross-section configuration view up again once the session state changes.
    /// </summary>
    [Collection("Session")]
    public class DrawingViewPlanesArrowsAndFramesTests
    {
        static readonly Guid Version = new Guid("0b5e8f9a-4c1d-4a7e-9f3b-2d6c8e1a5b90");

        [Fact]
        public void AFrontViewPlaneDependsOnlyOnItsOwnViewsOrientation()
        {
            IOrientationElement own = null;
            var ownMoniker = Fake.Of<IMoniker<IOrientationElement>>((m, a) =>
                m.Name == "ResolvesTo" ? (object)ReferenceEquals(a[0], own) : null);
            own = Fake.Of<IOrientationElement>((m, a) =>
                m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<IOrientationElement>) ? ownMoniker : null);
            IDrawingView view = null;
            view = Fake.Of<IDrawingView>((m, a) =>
                m.Name == "get_MasterDetailSource" ? view : m.Name == "get_Orientation" ? (object)own : null);
            var plane = new FrontViewPlaneDerivedGeometry(view, Fake.Of<IDerivedPointGeometry>((m, a) => null));

            Assert.True(plane.IsDependentOn(own));
            Assert.False(plane.IsDependentOn(Fake.Of<IOrientationElement>((m, a) => null)));
        }

        static ICrossSectionArrow Arrow(int id)
        {
            // Like the real arrow, each read of Moniker makes a new moniker.
            return Fake.Of<ICrossSectionArrow>((m, a) =>
                m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<ICrossSectionArrow>)
                    ? new BasicMoniker<ICrossSectionArrow>(new PersistentId(Version, id)) : null);
        }

        [Fact]
        public void CrossSectionArrowHandleMonikersResolveToTheHandlesOfTheirArrow()
        {
            var arrow = Arrow(4);

            var segment = new CrossSectionArrowSegmentHandleMoniker<IEvaluation>(arrow.Moniker, 2);
            Assert.True(segment.ResolvesTo(Fake.Of<ICrossSectionArrowSegmentHandle>((m, a) =>
                m.Name == "get_Parent" ? arrow : m.Name == "get_Index" ? (object)2 : null)));

            var length = new CrossSectionArrowLengthHandleMoniker<IEvaluation>(arrow.Moniker, true);
            Assert.True(length.ResolvesTo(Fake.Of<ICrossSectionArrowLengthHandle>((m, a) =>
                m.Name == "get_Parent" ? arrow : m.Name == "get_IsLeft" ? (object)true : null)));

            var principal = new CrossSectionArrowPrincipalHandleMoniker<IEvaluation>(arrow.Moniker);
            Assert.True(principal.ResolvesTo(Fake.Of<ICrossSectionArrowPrincipalHandle>((m, a) =>
                m.Name == "get_Parent" ? arrow : null)));
        }

        sealed class OffsetFrame : DrawingViewFrameRelativeToLocation
        {
            public OffsetFrame()
            {
            }

            public OffsetFrame(IDrawingView view, IFrame customFrame) : base(view, customFrame)
            {
            }
        }

        static IDrawingView View(int id)
        {
            return Fake.Of<IDrawingView>((m, a) =>
                m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<IDrawingView>)
                    ? new BasicMoniker<IDrawingView>(new PersistentId(Version, id)) : null);
        }

        static IFrame At(double y)
        {
            return new OblaLio.Geometry.Frame(new Point3D(0, y, 0), Direction.DirX, Direction.DirY);
        }

        [Fact]
        public void OffsetFramesAreEqualOnlyWithEqualCustomFramesAndDependOnlyOnTheirView()
        {
            var view = View(3);
            var below = new OffsetFrame(view, At(-40));

            Assert.False(below.Equals(new OffsetFrame(view, At(25))));
            Assert.True(below.Equals(new OffsetFrame(view, At(-40))));
            // A frame built for deserialization has no view yet and depends on none.
            Assert.False(new OffsetFrame().IsDependentOn(null, view));
        }

        [Fact]
        public void AnAnnotationFrameProxyCopiedWithARemapFollowsTheRemappedNote()
        {
            // Only the remapped note's moniker resolves, so a valid copy refers to it.
            var remapped = Fake.Of<IMoniker<INote>>((m, a) => m.Name == "IsResolvable" ? (object)true : null);
            var note = Fake.Of<INote>((m, a) => m.Name == "GetTargetMoniker" ? remapped : null);
            var proxy = new EvaluatedAnnotationFrameProxy(Fake.Of<IMoniker<INote>>((m, a) => m.Name == "Resolve" ? note : null));
            IEvaluatedAnnotationFrame copy;

            Assert.True(proxy.TryCreateRemappedCopy(null, null, old => note, out copy));
            Assert.True(copy.IsValid(null));
            Assert.True(proxy.TryCreateRemappedCopy(old => remapped, out copy));
            Assert.True(copy.IsValid(null));
        }

        [Fact]
        public void AViewLooksItsCrossSectionConfigurationViewUpAgainOnceTheSessionStateChanges()
        {
            TemporaryDocumentHolder holder;
            IDesign design = Sketch.SketchCommandTests.NewDesign("Configured", out holder);
            try
            {
                IDrawingView view = null;
                Assert.True(Session.Current.ExecuteCommand("Drawing view", delegate
                {
                    view = DrawingView.Create(DrawingSheet.Create(OblaLio.Drawing.Drawing.Create(design, 1)), design.RootPart);
                }));
                // A configuration source view found at an earlier session state, since gone.
                SheetMetalDefinitionsAndSkewLinesTests.SetField(view, "configurationView", Fake.Of<IDrawingView>((m, a) => m.Name == "ConfigurationExists" ? (object)true : null));
                SheetMetalDefinitionsAndSkewLinesTests.SetField(view, "knowsItsConfigurationView", (bool?)true);
                Session.Current.CreateSessionUpdateState();

                // No arrow makes the view a cross-section view now, so it answers from its own part.
                Assert.False(view.ConfigurationExists("Exploded"));
            }
            finally
            {
                holder.Dispose();
            }
        }

        [Fact]
        public void TheRenderingModeConverterWritesNullAsText()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DrawingViewRenderingModes));

            Assert.IsType<string>(converter.ConvertTo(null, typeof(string)));
        }
    }
}
