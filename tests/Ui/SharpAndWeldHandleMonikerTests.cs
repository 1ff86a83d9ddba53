using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Handle monikers find the handle they name when the
    /// parent's moniker is a new but equal instance (VirtualSharpExtensionHandleMoniker,
    /// VirtualSharpExtensionPointHandleMoniker, WeldingSymbolElementHandleMoniker,
    /// BoltCircleMemberCenterLineHandleMoniker); a weld handle keeps the origin it is given.
    /// </summary>
    public class SharpAndWeldHandleMonikerTests
    {
        static readonly Guid Version = new Guid("6a0c6f37-3d55-4f0e-9a55-0f1b1c2d3e4f");

        static IVirtualSharpPresentation Sharp(int id)
        {
            // Like the real presentation, each read of Moniker makes a new moniker.
            return Fake.Of<IVirtualSharpPresentation>((m, a) =>
                m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<IVirtualSharpPresentation>)
                    ? new BasicMoniker<IVirtualSharpPresentation>(new PersistentId(Version, id)) : null);
        }

        [Fact]
        public void AVirtualSharpExtensionMonikerResolvesToTheHandleOfItsSharp()
        {
            var sharp = Sharp(7);
            var moniker = new VirtualSharpExtensionHandleMoniker<IEvaluation>(sharp.Moniker, true);
            var handle = Fake.Of<IVirtualSharpExtensionHandle>((m, a) =>
                m.Name == "get_Parent" ? sharp : m.Name == "get_IsLeft" ? (object)true : null);

            Assert.True(moniker.ResolvesTo(handle));
        }

        [Fact]
        public void AVirtualSharpExtensionPointMonikerResolvesToTheHandleOfItsSharp()
        {
            var sharp = Sharp(8);
            var moniker = new VirtualSharpExtensionPointHandleMoniker<IEvaluation>(sharp.Moniker, false);
            var handle = Fake.Of<IVirtualSharpExtensionPointHandle>((m, a) =>
                m.Name == "get_Parent" ? sharp : m.Name == "get_IsLeft" ? (object)false : null);

            Assert.True(moniker.ResolvesTo(handle));
        }

        [Fact]
        public void AWeldHandleMonikerResolvesToAHandleOfItsWeldingSymbol()
        {
            var id = new PersistentId(Version, 9);
            // The symbol sits on a sheet; its IEvaluation moniker and its IWeldingSymbol moniker
            // are of different types, as the real WeldingSymbol gives them.
            var sheet = Fake.Of<IEvaluation>((m, a) =>
                m.Name == "get_Moniker" ? new BasicMoniker<IEvaluation>(new PersistentId(Version, 1)) : null);
            var symbol = Fake.Of<IWeldingSymbol>((m, a) =>
                m.Name == "get_Parent" ? sheet
                : m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<IWeldingSymbol>) ? new BasicMoniker<IWeldingSymbol>(id)
                : m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<IEvaluation>) ? (object)new BasicMoniker<IEvaluation>(id)
                : null);
            var moniker = new WeldHandleMoniker<IEvaluation>(symbol.Moniker, null, null);
            var handle = Fake.Of<IWeldHandle>((m, a) =>
                m.Name == "get_Parent" && m.ReturnType == typeof(IWeldingSymbol) ? symbol : null);

            Assert.True(moniker.ResolvesTo(handle));
        }

        [Fact]
        public void ABoltCircleMemberMonikerResolvesToTheCenterLineOfItsMemberOnly()
        {
            var sheet = Fake.Of<IEvaluation>((m, a) =>
                m.Name == "get_Moniker" ? new BasicMoniker<IEvaluation>(new PersistentId(Version, 1)) : null);
            var circle = Fake.Of<IBoltCircle>((m, a) =>
                m.Name == "get_Parent" ? sheet
                : m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<IBoltCircle>) ? (object)new BasicMoniker<IBoltCircle>(new PersistentId(Version, 10))
                : null);
            var moniker = new BoltCircleMemberCenterLineHandleMoniker<IEvaluation>(circle.Moniker, 2);
            Func<int, IBoltCircleMemberCenterLineHandle> member = index => Fake.Of<IBoltCircleMemberCenterLineHandle>((m, a) =>
                m.Name == "get_Parent" && m.ReturnType == typeof(IBoltCircle) ? circle : m.Name == "get_MemberIndex" ? (object)index : null);

            Assert.True(moniker.ResolvesTo(member(2)));
            Assert.False(moniker.ResolvesTo(member(3)));
        }

        [Fact]
        public void AWeldHandleKeepsAnOriginSetBeforeItsSymbolIsBuilt()
        {
            var text = Fake.Of<ITextRunProperties>((m, a) => m.Name == "get_FontSize" ? (object)0.0025 : null);
            var symbol = Fake.Of<IWeldingSymbol>((m, a) => m.Name == "get_TextProperties" ? text : null);
            var contour = Fake.Of<IWeldContour>((m, a) => null);
            var weld = Fake.Of<IWeld>((m, a) =>
                m.Name == "get_WeldSymbol" ? (object)WeldSymbol.Fillet : m.Name == "get_Contour" ? contour : null);
            var handle = new WeldHandle(symbol, Fake.Of<IReferenceLine>((m, a) => null), weld);

            handle.Origin = new Point3D(0.01, 0.02, 0);

            Assert.True(handle.Width > 0);
            Assert.Equal(new Point3D(0.01, 0.02, 0), handle.Origin);
            Assert.Equal(0.01, handle.Symbol.BoundingBox.Min.X, 9);
            Assert.Equal(0.02, handle.Symbol.BoundingBox.Min.Y, 9);
        }
    }
}
