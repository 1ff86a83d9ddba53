using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Core;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The API's isometric projection is the program's isometric view
    /// (ViewProjection, API 9); the Null moniker is found again as a key (Moniker, API 9 and 13);
    /// stored values load into a custom wrapper's collection field that is still null
    /// (CustomObject, API 9); opening without options inside an options scope keeps change
    /// notifications suppressed (ApplyOptions, API 9); text that is not an expression is refused
    /// with false, not an exception (WindowStatic.TryParseValue, API 9). The internal types are
    /// reached by name.
    /// </summary>
    public class ApiV9ProjectionMonikerAndOptionsTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void TheApiIsometricProjectionIsTheProgramsIsometricView()
        {
            var api = OblaLio.Api.V9.ViewProjection.Isometric;
            var program = global::OblaLio.ViewProjection.FixedInstance.Isometric;

            foreach (var axis in new[] { new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 1) })
            {
                Point3D expected = program * axis;
                var actual = api * OblaLio.Api.V9.Geometry.Point.Create(axis.X, axis.Y, axis.Z);
                Assert.Equal(expected.X, actual.X, 9);
                Assert.Equal(expected.Y, actual.Y, 9);
                Assert.Equal(expected.Z, actual.Z, 9);
            }
        }

        [Theory]
        [InlineData(typeof(OblaLio.Api.V9.Moniker<OblaLio.Api.V9.DesignBody>))]
        [InlineData(typeof(OblaLio.Api.V13.Moniker<OblaLio.Api.V13.DesignBody>))]
        public void TheNullMonikerIsFoundAgainAsAKey(Type monikerType)
        {
            object nullMoniker = monikerType.GetField("Null").GetValue(null);
            var keys = new HashSet<object> { nullMoniker };

            Assert.False(keys.Add(nullMoniker));
            Assert.Single(keys);
        }

        public class StoredCounts : OblaLio.Api.V9.CustomWrapper
        {
            public List<int> Counts;

            public StoredCounts(OblaLio.Api.V9.CustomObject subject) : base(subject)
            {
            }

            protected override ICollection<FieldInfo> SerializableFields
            {
                get { return new[] { typeof(StoredCounts).GetField("Counts") }; }
            }
        }

        [Fact]
        public void StoredValuesLoadIntoACustomWrappersCollectionFieldThatIsStillNull()
        {
            var wrapper = (StoredCounts)FormatterServices.GetUninitializedObject(typeof(StoredCounts));
            MethodInfo setFieldValue = typeof(OblaLio.Api.V9.CustomWrapper)
                .GetMethod("SetFieldValue", BindingFlags.NonPublic | BindingFlags.Instance);

            setFieldValue.Invoke(wrapper, new object[] { typeof(StoredCounts).GetField("Counts"), new[] { 4, 7 } });

            Assert.Equal(new[] { 4, 7 }, wrapper.Counts);
        }

        [Fact]
        public void OpeningWithoutOptionsInsideAnOptionsScopeKeepsNotificationsSuppressed()
        {
            Type applyOptions = Program.GetType("OblaLio.Api.V9.ApplyOptions", true);
            object importOptions = Activator.CreateInstance(typeof(OblaLio.Api.V9.ImportOptions), true);
            bool suppressedBefore = WatchSettingsProperty.IsSuppressed;
            bool suppressedAfterInnerScope;

            using ((IDisposable)Activator.CreateInstance(applyOptions, importOptions))
            {
                using ((IDisposable)Activator.CreateInstance(applyOptions, new object[] { null }))
                {
                }
                suppressedAfterInnerScope = WatchSettingsProperty.IsSuppressed;
            }

            Assert.True(suppressedAfterInnerScope);
            Assert.Equal(suppressedBefore, WatchSettingsProperty.IsSuppressed);
        }

        [Theory]
        [InlineData("V9")]
        [InlineData("V13")]
        [InlineData("V19")]
        [InlineData("V23")]
        public void TextThatIsNotAnExpressionIsNotParsed(string version)
        {
            Type windowStatic = Program.GetType("OblaLio.Api." + version + ".WindowStatic", true);
            object statics = Activator.CreateInstance(windowStatic, true);
            var args = new object[] { "1 +", null };

            object parsed = windowStatic.GetMethod("TryParseValue").Invoke(statics, args);

            Assert.False((bool)parsed);
        }
    }
}
