using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using OblaLio.Commands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A match that differs only in its document name no longer hides later
    /// failing matches from script replay, and the script reports skip missing objects and name a barcode
    /// data difference "Data" (CustomValidation); an array of values is wrapped item by item
    /// (CustomObjectValidationWrapper); a baseline field reads back only a type the program writes there
    /// (CustomObjectFieldFallback); bolts from different source parts differ (BoltValidationWrapper);
    /// equal negative mesh metrics match (AnalysisMeshNestedValidationWrapper).
    /// </summary>
    public class CustomValidationTests
    {
        static ValidationResults ScriptResults()
        {
            var expectedComponent = new ComponentValidationWrapper { Name = "Bracket", DocumentName = "Bracket.scdoc" };
            var actualComponent = new ComponentValidationWrapper { Name = "Bracket", DocumentName = "Bracket (2).scdoc" };
            var expectedBarcode = new BarcodeValidationWrapper { Data = "12345" };
            var actualBarcode = new BarcodeValidationWrapper { Data = "54321" };
            var missingBarcode = new BarcodeValidationWrapper { Data = "777" };

            var results = new ValidationResults(
                new ValidationInfo(new ValidationWrapper[] { actualComponent, actualBarcode }),
                new ValidationInfo(new ValidationWrapper[] { expectedComponent, expectedBarcode }));
            results.Matches.Add(new ValidationMatch(actualComponent, expectedComponent, expectedComponent.Compare(actualComponent, ValidationWrapper.CompareTolerance.Normal)));
            results.Matches.Add(new ValidationMatch(actualBarcode, expectedBarcode, expectedBarcode.Compare(actualBarcode, ValidationWrapper.CompareTolerance.Normal)));
            results.Matches.Add(new ValidationMatch(null, missingBarcode, MatchType.MissingActual));
            return results;
        }

        [Fact]
        public void ScriptReplayFailsOnADifferenceAfterADocumentNameOnlyMatch()
        {
            var results = ScriptResults();

            Assert.True(results.AnyFailuresScripting);
        }

        [Fact]
        public void ScriptReportsSkipMissingObjectsAndNameTheBarcodeDataDifference()
        {
            var results = ScriptResults();

            string message = results.GenerateScriptDetailMessage("Barcodes");

            Assert.Contains("Data: Expected 12345,\t Actual 54321,\tFAILURE", message);
        }

        [Fact]
        public void AnArrayOfValuesIsWrappedItemByItem()
        {
            var create = typeof(CustomObjectArrayField).Assembly.GetType("OblaLio.Commands.FieldFactory")
                .GetMethod("Create", BindingFlags.Public | BindingFlags.Static);

            var field = (CustomObjectArrayField)create.Invoke(null, new object[] { "Loads", new[] { 1.5, 2.5 } });

            Assert.Equal(2, field.Value.Length);
            Assert.Equal(2.5, field.Value[1].Value);
        }

        [Fact]
        public void ABaselineFieldReadsOnlyATypeTheProgramWritesThere()
        {
            var serializer = new XmlSerializer(typeof(CustomObjectFieldFallback));
            Func<Type, string, string> field = (type, value) => "<CustomObjectFieldFallback><Name>Size</Name><Type>"
                + type.AssemblyQualifiedName + "</Type>" + value + "</CustomObjectFieldFallback>";

            var read = (CustomObjectFieldFallback)serializer.Deserialize(new StringReader(field(typeof(long), "<long>12</long>")));

            Assert.Equal(12L, read.Value);
            Assert.Throws<InvalidOperationException>(() => serializer.Deserialize(new StringReader(
                field(typeof(System.Drawing.Point), "<Point><X>1</X><Y>2</Y></Point>"))));
        }

        [Fact]
        public void BoltsFromDifferentSourcePartsDiffer()
        {
            var none = new EdgeNestedValidationWrapper[0];
            var expected = new BoltValidationWrapper { SourcePartName = "M8 Hex", HeadLoop = none, TailLoop = none };
            var actual = new BoltValidationWrapper { SourcePartName = "M10 Hex", HeadLoop = none, TailLoop = none };

            var result = expected.Compare(actual, ValidationWrapper.CompareTolerance.Normal);

            Assert.Equal(MatchType.Different, result.MatchType);
        }

        [Fact]
        public void EqualNegativeMeshMetricsMatch()
        {
            var journal = UserSettings.Default.JournalSettings;
            double accuracy = journal.MeshStatisticsAccuracy;
            journal.MeshStatisticsAccuracy = 0.05;
            try
            {
                var expected = new AnalysisMeshBodyNestedValidationWrapper { MinMetric = -0.25 };
                var actual = new AnalysisMeshBodyNestedValidationWrapper { MinMetric = -0.25 };
                var result = new MatchResult();

                expected.CompareNested(result, "AnalysisMesh", actual, ValidationWrapper.CompareTolerance.Normal);

                Assert.Empty(result.Differences);
            }
            finally
            {
                journal.MeshStatisticsAccuracy = accuracy;
            }
        }
    }
}
