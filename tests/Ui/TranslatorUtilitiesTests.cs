using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;
using OblaLio.TranslatorUtilities;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// In the translator utilities (172): facet bodies
    /// save and scale as strips, Rhino materials come back without layers, and a model view whose
    /// name holds '=' survives the options file.
    /// </summary>
    public class TranslatorUtilitiesTests
    {
        [Fact]
        public void AStripBodyScalesAsAStripAndSavesAndLoadsBack()
        {
            var body = new FacetBody();
            body.Add(new FacetStrip(new List<double> { 0, 0, 0, 1, 0, 0, 0, 1, 0, 1, 1, 0 },
                new List<double> { 0, 0, 1, 0, 0, 1, 0, 0, 1, 0, 0, 1 }));

            body.Scale(new NonUniformScale(2));
            Assert.Equal(2, body.FacetCount);

            string file = Path.GetTempFileName();
            try
            {
                Assert.True(FacetBody.Save(file, new List<FacetBody> { body }));
                Assert.Equal(2, Assert.Single(FacetBody.Load(file)).FacetCount);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RhinoMaterialsAreReadBackFromAFileWithoutLayers()
        {
            var material = new RhinoMaterial("m1", "Steel");
            material.entityIds.Add("e1");
            string file = Path.GetTempFileName();
            var materials = new List<RhinoMaterial>();
            try
            {
                RhinoMetaDataWriter.Create(file).WriteLayerAndMaterial(new List<RhinoLayer>(), new List<RhinoMaterial> { material });
                RhinoMetaDataReader.Create(file).ReadLayerAndMaterial(new List<RhinoLayer>(), materials);
            }
            finally
            {
                File.Delete(file);
            }

            Assert.Equal("Steel", Assert.Single(materials).materialName);
            Assert.Equal(new[] { "e1" }, materials[0].entityIds);
        }

        [Fact]
        public void AModelViewOptionWhoseNameHoldsAnEqualsSignSurvivesTheOptionsFile()
        {
            var options = new OblaLioTranslatorOptionsFile();
            options.AddOption("view0", new ModelView("Section A=A", new double[] { 1, 0, 0, 1 }));
            string file = Path.GetTempFileName();
            var read = new OblaLioTranslatorOptionsFile();
            try
            {
                Assert.True(options.Write(file));
                Assert.True(read.Read(file));
            }
            finally
            {
                File.Delete(file);
            }

            Assert.True(read.TryGetModelViewOption("view0", out ModelView view));
            Assert.Equal("Section A=A", view.Name);
            Assert.Equal(new double[] { 1, 0, 0, 1 }, view.Matrix);
        }
    }
}
