using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using Xunit;

namespace OblaLio.Tests.Modeler
{
    /// <summary>
    /// The ACIS modeler started as the program's translators start it (ModelerUtilities.StartTranslationModeler with
    /// Acis: StartAcisModeler loads it with ModelerAssembly.LoadModelerAssembly and starts it with
    /// DefaultModeler.StartPrimaryModeler, which wraps it in a MixedModeler) and stopped as they stop it. In the
    /// "Session" collection, as the other tests that start a modeler are: one modeler runs at a time.
    /// </summary>
    [Collection("Session")]
    public class MixedModelerAcisTests
    {
        /// <summary>
        /// A spline fitted through points, as Import Point Curve File and the spline tool ask the modeler for one
        /// (DefaultModeler.Modeler.CreateSplineByFittingPts). The fit is interpolated in the program's own code and
        /// then made into a kernel curve (AcisModeler.CreateModelerCurve), which the kernel's stand-in does not make:
        /// the modeler answers as the program defines a failed fit, with no curve, and throws nothing.
        /// </summary>
        [Fact]
        public void AFitTheKernelCannotMakeComesBackAsNoCurve()
        {
            // One started by an earlier test of the collection is stopped first, as the program stops it.
            DefaultModeler.StopModeler();
            string folder = Path.GetDirectoryName(typeof(ModelerAssembly).Assembly.Location);
            // Run as from a journal, the modeler keeps its journal in a folder of this process, removed when it stops.
            ModelerAssembly acis = ModelerUtilities.StartTranslationModeler(ModelerImplementation.Acis, "ModelerTest", true, folder, folder);
            try
            {
                Assert.NotNull(acis);
                Assert.IsType<MixedModeler>(DefaultModeler.Modeler);
                Assert.Equal(ModelerImplementation.Acis, DefaultModeler.Modeler.Type);

                var points = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(0.01, 0.005, 0), new Point3D(0.02, 0, 0), new Point3D(0.03, 0.005, 0) };
                ITrimmedCurve fitted = DefaultModeler.Modeler.CreateSplineByFittingPts(points, Vector.Zero, Vector.Zero, 2e-05, false, out double fitError);

                Assert.Null(fitted);
            }
            finally
            {
                ModelerUtilities.StopTranslationModeler(acis, true);
            }
            Assert.Null(DefaultModeler.Modeler);
        }
    }
}
