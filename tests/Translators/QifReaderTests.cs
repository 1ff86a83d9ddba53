using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Pmi;
using OblaLio.QIF;
using OblaLio.TranslatorUtilities;
using Xunit;

namespace OblaLio.Tests.Translators
{
    /// <summary>
    /// The QIF reader (131 QIFReader) reading a file the test writes, as Import does (144 ImportDesignCommand: a reader
    /// with PMI for the file, Run into the import's data), with the modeler started as the translators start it. The
    /// reader hands the part to the import as a body file and its PMI in the side file beside it (PmiImporter), which
    /// the import then loads.
    /// </summary>
    [Collection("Session")]
    public class QifReaderTests
    {
        /// <summary>
        /// A QIF file in millimetres: one part (no bodies) with one characteristic, a length of 25 (+0.1/-0.05),
        /// shown on the XY plane with its text and a two-headed leader from (10, 5) to (35, 5).
        /// </summary>
        const string Qif =
            "<QIFDocument versionQIF=\"2.0.0\" idMax=\"3\">" +
            "<FileUnits><PrimaryUnits><LinearUnit><SIUnitName>meter</SIUnitName><UnitName>mm</UnitName></LinearUnit></PrimaryUnits></FileUnits>" +
            "<Product>" +
            "<GeometrySet/><TopologySet/>" +
            "<PartSet><Part id=\"1\"><DefinitionInternal label=\"{0}\"><BodyIds n=\"0\"/></DefinitionInternal>" +
            "<CharacteristicNominalIds n=\"1\"><Id>3</Id></CharacteristicNominalIds></Part></PartSet>" +
            "<RootPart><Id>1</Id></RootPart>" +
            "<VisualizationSet><PMIDisplaySet><PMIDisplay>" +
            "<Plane><Point>0 0 0</Point><Normal>0 0 1</Normal><Direction>1 0 0</Direction></Plane>" +
            "<Texts n=\"1\" lineHeight=\"3.5\" fontIndex=\"0\"><Text><Data>25</Data><XY>22.5 8</XY></Text></Texts>" +
            "<LeaderDoubleHead><StartPoint>35 5</StartPoint><EndPoint>35 5</EndPoint><HeadForm>ARROW_OPEN</HeadForm>" +
            "<HeadHeight>3</HeadHeight><HeadForm2>ARROW_OPEN</HeadForm2><PointConnection>10 5</PointConnection></LeaderDoubleHead>" +
            "<Reference><Id>3</Id></Reference>" +
            "</PMIDisplay></PMIDisplaySet></VisualizationSet>" +
            "</Product>" +
            "<Characteristics><FormalStandard><FormalStandardEnum>ASME_Y14_5_2009</FormalStandardEnum></FormalStandard>" +
            "<CharacteristicDefinitions n=\"1\"><LengthCharacteristicDefinition id=\"2\">" +
            "<Tolerance><MaxValue>0.1</MaxValue><MinValue>-0.05</MinValue><DefinedAsLimit>0</DefinedAsLimit></Tolerance>" +
            "</LengthCharacteristicDefinition></CharacteristicDefinitions>" +
            "<CharacteristicNominals n=\"1\"><LengthCharacteristicNominal id=\"3\">" +
            "<CharacteristicDefinitionId>2</CharacteristicDefinitionId><TargetValue>25</TargetValue>" +
            "</LengthCharacteristicNominal></CharacteristicNominals>" +
            "</Characteristics>" +
            "</QIFDocument>";

        [Fact]
        public void AFileWithOneCharacteristicIsReadWithThatCharacteristic()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string label = "QifPart" + Path.GetFileNameWithoutExtension(folder);
            var data = new List<TranUtil.DataArray>();
            DefaultModeler.StopModeler();
            string modelerFolder = Path.GetDirectoryName(typeof(ModelerAssembly).Assembly.Location);
            ModelerAssembly acis = ModelerUtilities.StartTranslationModeler(ModelerImplementation.Acis, "QifTest", true, modelerFolder, modelerFolder);
            try
            {
                string path = Path.Combine(folder, "part.qif");
                File.WriteAllText(path, Qif.Replace("{0}", label));

                new QIFReader(path, true).Run(data);

                TranUtil.DataArray part = data.Single();
                Assert.Equal(label, part.Name);
                PmiImporter pmi = PmiImporter.Load(PmiImporter.MakePmiXmlFileName(part.BodyFile));
                Assert.Equal(Unit.Millimeter, pmi.Unit);
                var dimension = Assert.IsType<PmiAnnotationDimension>(pmi.Annotations.Values.Single());
                Assert.Equal(3, dimension.Id);
                Assert.True(dimension.IsValid);
                Assert.Equal(DimensionType.Linear, dimension.DimensionType);
                // The file's millimetres in metres (the reader's UnitScale).
                Assert.Equal(0.025, dimension.Value, 12);
                Assert.Equal(0.0001, dimension.ToleranceHi, 12);
                Assert.Equal(-0.00005, dimension.ToleranceLow, 12);
                Assert.Equal(new[] { 0.010, 0.005, 0 }, dimension.DimensionLineStart);
                Assert.Equal(new[] { 0.035, 0.005, 0 }, dimension.DimensionLineEnd);
            }
            finally
            {
                ModelerUtilities.StopTranslationModeler(acis, true);
                foreach (TranUtil.DataArray part in data.Where(d => d.BodyFile != null))
                {
                    File.Delete(part.BodyFile);
                    File.Delete(PmiImporter.MakePmiXmlFileName(part.BodyFile));
                }
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A QIF file in millimetres: one part (no bodies) with one characteristic as in the first file, and one
        /// rectangular-area datum target (not shown), laid out as the writer writes it (Length, Width and directions
        /// inside Rectangle).
        /// </summary>
        const string QifRectangularDatumTarget =
            "<QIFDocument versionQIF=\"2.0.0\" idMax=\"4\">" +
            "<FileUnits><PrimaryUnits><LinearUnit><SIUnitName>meter</SIUnitName><UnitName>mm</UnitName></LinearUnit></PrimaryUnits></FileUnits>" +
            "<DatumTargetDefinitions n=\"1\"><DatumTargetRectangularAreaDefinition id=\"4\">" +
            "<DatumTargetLabel>A1</DatumTargetLabel><FeatureNominalId>2</FeatureNominalId>" +
            "<Rectangle><Length>6</Length><CornerPoint>1 2 0</CornerPoint><Width>4</Width>" +
            "<WidthDirection>1 0 0</WidthDirection><LengthDirection>0 1 0</LengthDirection></Rectangle>" +
            "</DatumTargetRectangularAreaDefinition></DatumTargetDefinitions>";

        [Fact]
        public void AFileWithARectangularAreaDatumTargetIsRead()
        {
            PmiImporter pmi = ReadOnePart(Qif.Replace("<QIFDocument versionQIF=\"2.0.0\" idMax=\"3\">", QifRectangularDatumTarget));

            var dimension = Assert.IsType<PmiAnnotationDimension>(pmi.Annotations.Values.Single());
            Assert.Equal(0.025, dimension.Value, 12);
        }

        /// <summary>
        /// A QIF file in millimetres: one part (no bodies) with one flatness of 0.05 per rectangular unit area of 25 by
        /// 25, laid out as the writer writes it (length and width inside RectangularUnitArea).
        /// </summary>
        const string QifFlatnessPerRectangularUnitArea =
            "<QIFDocument versionQIF=\"2.0.0\" idMax=\"3\">" +
            "<FileUnits><PrimaryUnits><LinearUnit><SIUnitName>meter</SIUnitName><UnitName>mm</UnitName></LinearUnit></PrimaryUnits></FileUnits>" +
            "<Product>" +
            "<GeometrySet/><TopologySet/>" +
            "<PartSet><Part id=\"1\"><DefinitionInternal label=\"{0}\"><BodyIds n=\"0\"/></DefinitionInternal>" +
            "<CharacteristicNominalIds n=\"1\"><Id>3</Id></CharacteristicNominalIds></Part></PartSet>" +
            "<RootPart><Id>1</Id></RootPart>" +
            "<VisualizationSet><PMIDisplaySet><PMIDisplay>" +
            "<Plane><Point>0 0 0</Point><Normal>0 0 1</Normal><Direction>1 0 0</Direction></Plane>" +
            "<Texts n=\"1\" lineHeight=\"3.5\" fontIndex=\"0\"><Text><Data>0.05/25x25</Data><XY>10 10</XY></Text></Texts>" +
            "<Reference><Id>3</Id></Reference>" +
            "</PMIDisplay></PMIDisplaySet></VisualizationSet>" +
            "</Product>" +
            "<Characteristics><FormalStandard><FormalStandardEnum>ASME_Y14_5_2009</FormalStandardEnum></FormalStandard>" +
            "<CharacteristicDefinitions n=\"1\"><FlatnessCharacteristicDefinition id=\"2\">" +
            "<ToleranceZonePerUnitArea><ToleranceValuePerUnit>0.05</ToleranceValuePerUnit>" +
            "<RectangularUnitArea><RectangularUnitAreaLength>25</RectangularUnitAreaLength><RectangularUnitAreaWidth>25</RectangularUnitAreaWidth></RectangularUnitArea>" +
            "</ToleranceZonePerUnitArea>" +
            "</FlatnessCharacteristicDefinition></CharacteristicDefinitions>" +
            "<CharacteristicNominals n=\"1\"><FlatnessCharacteristicNominal id=\"3\">" +
            "<CharacteristicDefinitionId>2</CharacteristicDefinitionId>" +
            "</FlatnessCharacteristicNominal></CharacteristicNominals>" +
            "</Characteristics>" +
            "</QIFDocument>";

        [Fact]
        public void AFlatnessPerRectangularUnitAreaIsRead()
        {
            PmiImporter pmi = ReadOnePart(QifFlatnessPerRectangularUnitArea);

            var gdt = Assert.IsType<PmiAnnotationGDT>(pmi.Annotations.Values.Single());
            Assert.True(gdt.IsValid);
            Assert.Equal(ToleranceType.Flatness, gdt.FeatureControlFrames[0].ToleranceType);
            // The file's millimetres in metres (the reader's UnitScale).
            Assert.Equal(0.00005, double.Parse(gdt.FeatureControlFrames[0].Tolerance1, System.Globalization.CultureInfo.InvariantCulture), 12);
        }

        /// <summary>
        /// Reads a one-part file (its label in place of {0}) as the first test does and loads the part's PMI side file.
        /// </summary>
        static PmiImporter ReadOnePart(string qif)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string label = "QifPart" + Path.GetFileNameWithoutExtension(folder);
            var data = new List<TranUtil.DataArray>();
            DefaultModeler.StopModeler();
            string modelerFolder = Path.GetDirectoryName(typeof(ModelerAssembly).Assembly.Location);
            ModelerAssembly acis = ModelerUtilities.StartTranslationModeler(ModelerImplementation.Acis, "QifTest", true, modelerFolder, modelerFolder);
            try
            {
                string path = Path.Combine(folder, "part.qif");
                File.WriteAllText(path, qif.Replace("{0}", label));

                new QIFReader(path, true).Run(data);

                TranUtil.DataArray part = data.Single();
                return PmiImporter.Load(PmiImporter.MakePmiXmlFileName(part.BodyFile));
            }
            finally
            {
                ModelerUtilities.StopTranslationModeler(acis, true);
                foreach (TranUtil.DataArray part in data.Where(d => d.BodyFile != null))
                {
                    File.Delete(part.BodyFile);
                    File.Delete(PmiImporter.MakePmiXmlFileName(part.BodyFile));
                }
                Directory.Delete(folder, true);
            }
        }
    }
}
