using System;
using System.Linq;
using System.Reflection;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Midsurface face pairs that are equal hash alike (API
    /// 23 MidsurfaceOffsetFaces), and the helix taper angle written as an angle in a generated
    /// feature-track block (API 23 RevolveEdges and RevolveFaces ByHelix).
    /// </summary>
    public class MidsurfacePairsAndHelixTaperTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void EqualMidsurfacePairsWithOtherSearchResultsHashAlike()
        {
            var first = OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(null, null, new OblaLio.OffsetSearchResult(1.0));
            var second = OblaLio.Api.V23.Scripting.Commands.MidsurfaceOffsetFaces.Create(null, null, new OblaLio.OffsetSearchResult(2.0));

            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
        }

        [Theory]
        [InlineData("OblaLio.Api.V23.Scripting.Commands.RevolveEdges")]
        [InlineData("OblaLio.Api.V23.Scripting.Commands.RevolveFaces")]
        public void AHelixTaperAngleIsWrittenInDegrees(string commandName)
        {
            MethodInfo byHelix = Program.GetType(commandName, true).GetMethods()
                .Single(m => m.Name == "ByHelix" && m.GetParameters().Any(p => p.Name == "taperAngle"));
            Type helperType = Program.GetType("OblaLio.Api.V23.Scripting.Internal.ScriptingHelper", true);
            object helper = Activator.CreateInstance(helperType, true);

            var block = (string)helperType.GetMethod("GenerateCodeForFeatureTrackOutputParameter")
                .Invoke(helper, new object[] { byHelix, "revolve", "helix" });

            Assert.Contains("taperAngle = DEG(0)", block);
        }
    }
}
