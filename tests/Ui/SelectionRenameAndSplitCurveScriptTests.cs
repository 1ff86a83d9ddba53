using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using OblaLio.Api.V16;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Collections;
using OblaLio.Core;
using Xunit;
using V16Geometry = OblaLio.Api.V16.Geometry;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The rename of a variable in a recorded selection
    /// (ScriptSelectionObject, API 16, 17 and 23) and the recorded script of a sketch curve split
    /// under a comma-decimal culture (SplitSketchCurve, API 16). The types are reached by name.
    /// </summary>
    public class SelectionRenameAndSplitCurveScriptTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Theory]
        [InlineData("OblaLio.Api.V16.Scripting.Internal.Selection.ScriptSelectionObject")]
        [InlineData("OblaLio.Api.V17.Scripting.Internal.Selection.ScriptSelectionObject")]
        [InlineData("OblaLio.Api.V23.Scripting.Internal.Selection.ScriptSelectionObject")]
        public void RenamingAVariableUsedTwiceInARowRenamesBothUses(string typeName)
        {
            MethodInfo rename = Program.GetType(typeName, true).GetMethod("RenameScriptObject", BindingFlags.Public | BindingFlags.Static);

            string script = (string)rename.Invoke(null, new object[] { "edge1", "edge2", "Selection.Create(edge1,edge1)" });

            Assert.Equal("Selection.Create(edge2,edge2)", script);
        }

        [Fact]
        public void ASplitAtAFractionalParameterIsRecordedWithADecimalPointUnderACommaCulture()
        {
            var generator = new CurveScript();
            generator.Changes.Add(null, new Piece(0, 0.25));
            generator.Changes.Add(null, new Piece(0.25, 1));
            MethodInfo generate = Program.GetType("OblaLio.Api.V16.Scripting.Commands.SplitSketchCurve", true)
                .GetMethod("GenerateScriptSplit", BindingFlags.NonPublic | BindingFlags.Static);

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            string script;
            try
            {
                script = (string)generate.Invoke(null, new object[] { generator });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Contains("result = SplitSketchCurve.Execute(selection, 0.25)", script);
        }

        /// <summary>A recorded curve change: only the selection text and the changes are read.</summary>
        class CurveScript : IGenerateCurveScript
        {
            public string RecordSelection(IWireCurve curve, out RecordInfo curveInfo, string name = "selection")
            {
                curveInfo = null;
                return name + " = Selection.Create(curve1)";
            }

            public string RecordSelection(ICollection<IWireCurve> curves, out ICollection<RecordInfo> curveInfos, string name = "selection")
            {
                throw new NotSupportedException();
            }

            public OblaLio.Commands.ISketchCurveModifiedOptions Options => null;
            public OblaLio.Sketch.ModifiedCurveTable Table => null;
            public NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> Start => null;
            public NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> End => null;
            public NullableKeyMultiValueDictionary<IWireCurve, V16Geometry.ITrimmedCurve> Changes { get; } = new NullableKeyMultiValueDictionary<IWireCurve, V16Geometry.ITrimmedCurve>();
            public Dictionary<IWireCurve, RecordInfo> IdMap => null;
        }

        /// <summary>A piece of the split curve: only its parameter bounds are read.</summary>
        class Piece : V16Geometry.ITrimmedCurve
        {
            public Piece(double start, double end)
            {
                Bounds = (V16Geometry.Interval)typeof(V16Geometry.Interval)
                    .GetMethod("Wrap", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new OblaLio.Geometry.Interval(start, end) });
            }

            public V16Geometry.Interval Bounds { get; }
            public V16Geometry.Curve Geometry => throw new NotSupportedException();
            public V16Geometry.Point StartPoint => throw new NotSupportedException();
            public V16Geometry.Point EndPoint => throw new NotSupportedException();
            public IList<V16Geometry.Point> GetPolyline(V16Geometry.PolylineOptions options) => throw new NotSupportedException();
            public V16Geometry.CurveEvaluation ProjectPoint(V16Geometry.Point point) => throw new NotSupportedException();
            public bool ContainsPoint(V16Geometry.Point point) => throw new NotSupportedException();
        }
    }
}
