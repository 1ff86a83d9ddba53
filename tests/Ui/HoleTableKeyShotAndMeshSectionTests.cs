using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A hole-table origin or label handle whose table is missing is
    /// picked as no hit (HoleTable*HandleDrawMethods); KeyShot material decimals are read with a
    /// dot whatever the locale (KeyShotMaterialParameter); a change of the fit settings keeps the
    /// outlines of sections built without curve fitting (MeshSectionManager).
    /// </summary>
    public class HoleTableKeyShotAndMeshSectionTests
    {
        [Fact]
        public void PickingAHandleOfAMissingHoleTableGivesNoHit()
        {
            Assert.Null(new HoleTableOriginHandleDrawMethods().GetSelectionHit(Fake.Of<IHoleTableOriginHandle>((m, a) => null), null));
            Assert.Null(new HoleTableHoleLabelHandleDrawMethods().GetSelectionHit(Fake.Of<IHoleTableHoleLabelHandle>((m, a) => null), null));
            Assert.Null(new HoleTableAxisLabelHandleDrawMethods().GetSelectionHit(Fake.Of<IHoleTableAxisLabelHandle>((m, a) => null), null));
        }

        [Fact]
        public void KeyShotMaterialDecimalsAreReadWithADotUnderAGermanLocale()
        {
            var previous = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var parameter = new KeyShotMaterialParameter { Type = "luxFLOAT", ValueString = "0.25" };

                Assert.Equal(0.25f, parameter.FloatValue);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void ChangingAutoMergeKeepsTheOutlinesOfSectionsBuiltWithoutFitting()
        {
            var manager = new MeshSectionManager();
            var display = new MeshSectionDisplay(null);
            var outline = new[] { new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0) };
            display.PolyList = new List<Point3D[]> { outline };
            typeof(MeshSectionManager).GetField("meshSections", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(manager, new Dictionary<IEvaluation, MeshSectionDisplay> { { Fake.Of<IEvaluation>((m, a) => null), display } });

            manager.FitAutoMerge = true;

            Assert.Equal(new[] { outline }, display.PolyList);
        }
    }
}
