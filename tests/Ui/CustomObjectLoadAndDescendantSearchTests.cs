using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Loading stored values into a custom object's
    /// collection field that is still null (CustomObjectHelper, API 13, 19 and 23), and the parent
    /// kinds a descendant search walks for surface finishes and curve groups (DocObjectHelper, API
    /// 19 and 23). The internal helpers are reached by name.
    /// </summary>
    public class CustomObjectLoadAndDescendantSearchTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        public class StoredData
        {
            public List<int> Counts;
        }

        [Theory]
        [InlineData("OblaLio.Api.V13.CustomObjectHelper")]
        [InlineData("OblaLio.Api.V19.CustomObjectHelper")]
        [InlineData("OblaLio.Api.V23.CustomObjectHelper")]
        public void StoredValuesLoadIntoACollectionFieldThatIsStillNull(string helperName)
        {
            var data = new StoredData();
            MethodInfo setFieldValue = Program.GetType(helperName, true)
                .GetMethod("SetFieldValue", BindingFlags.NonPublic | BindingFlags.Static);

            setFieldValue.Invoke(null, new object[] { data, typeof(StoredData).GetField("Counts"), new[] { 4, 7 } });

            Assert.Equal(new[] { 4, 7 }, data.Counts);
        }

        [Theory]
        [InlineData("OblaLio.Api.V19", "SurfaceFinish", "DrawingSheet")]
        [InlineData("OblaLio.Api.V19", "DesignCurveGroup", "Part")]
        [InlineData("OblaLio.Api.V23", "SurfaceFinish", "DrawingSheet")]
        [InlineData("OblaLio.Api.V23", "DesignCurveGroup", "Part")]
        public void ADescendantSearchKnowsWhereTheTypeLives(string api, string typeName, string parentName)
        {
            MethodInfo walkParentTypes = Program.GetType(api + ".DocObjectHelper", true)
                .GetMethod("WalkParentTypes", BindingFlags.NonPublic | BindingFlags.Static);

            var parents = (IEnumerable<Type>)walkParentTypes.Invoke(null, new object[] { Program.GetType(api + "." + typeName, true) });

            Assert.Contains(Program.GetType(api + "." + parentName, true), parents.ToList());
        }
    }
}
