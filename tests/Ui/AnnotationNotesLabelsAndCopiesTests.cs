using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A datum callout note's moniker converted to another evaluation type still names that note
    /// (DatumCalloutNoteMoniker); updating a datum feature symbol keeps its label (DatumFeatureSymbol);
    /// a copy of a polylines annotation keeps its saved attributes (PolylinesPMIDef).
    /// </summary>
    public class AnnotationNotesLabelsAndCopiesTests
    {
        static readonly Guid Version = new Guid("0d4f3a52-7c61-4b9e-8e2a-6f1b3c5d7e90");

        [Fact]
        public void ADatumCalloutNoteMonikerConvertedToAnotherTypeNamesTheSameNote()
        {
            var callout = Fake.Of<IDatumCallout>((m, a) =>
                m.Name == "get_Moniker" && m.ReturnType == typeof(IMoniker<IDatumCallout>)
                    ? new BasicMoniker<IDatumCallout>(new PersistentId(Version, 1)) : null);
            Type noteType = typeof(IDatumCallout).Assembly.GetType("OblaLio.Annotations.DatumCalloutNote", true);
            var note = (IHasMoniker<IEvaluation>)Activator.CreateInstance(noteType, callout, new Pair<int, bool>(1, true));

            IMoniker<IEvaluation> moniker = note.Moniker;

            Assert.Equal<object>(moniker, moniker.ConvertToTypedMoniker<INote>());
        }

        [Fact]
        public void UpdatingADatumFeatureSymbolKeepsItsLabel()
        {
            // Like a Text, the label is empty after DeleteAll.
            string shown = "A";
            var label = Fake.Of<IText>((m, a) =>
            {
                if (m.Name == "DeleteAll")
                    shown = string.Empty;
                return m.Name == "get_SimpleString" ? shown : null;
            });
            var definition = Fake.Of<IDatumFeatureSymbolDef>((m, a) => m.Name == "get_Label" ? label : null);
            var symbol = (DatumFeatureSymbol)Activator.CreateInstance(typeof(DatumFeatureSymbol), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { Fake.Of<IEvalContext>((m, a) => null), definition }, null);

            symbol.Update();

            Assert.Equal("A", symbol.Label.SimpleString);
        }

        [Fact]
        public void ACopyOfAPolylinesAnnotationKeepsItsSavedAttributes()
        {
            // Made as loading makes it, without a document.
            var definition = (PolylinesPMIDef)FormatterServices.GetUninitializedObject(typeof(PolylinesPMIDef));
            SheetMetalDefinitionsAndSkewLinesTests.SetField(definition, "polylines", new List<List<Point3D>>());
            SheetMetalDefinitionsAndSkewLinesTests.SetField(definition, "savedAttributes", new Dictionary<string, byte[]> { ["Color"] = new byte[] { 1, 2, 3 } });

            var copy = (PolylinesPMIDef)definition.Clone();

            Assert.Equal(new byte[] { 1, 2, 3 }, copy.SavedAttributes["Color"]);
        }
    }
}
