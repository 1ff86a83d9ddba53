using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The copy the fix-holes tool keeps of a flagged mesh region for undo
    /// (144 MeshRegionProblemArea.Clone), and the keys the curve table tool's handler (144 MfgCurveTableHandler)
    /// reports as handled. Both classes are internal to the main assembly and reached by name.
    /// </summary>
    public class MeshRegionCopyAndCurveTableKeysTests
    {
        [Fact]
        public void ACopyOfAFlaggedMeshRegionIsARegionWithTheSameIndex()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type type = typeof(Bootstrapper).Assembly.GetType("OblaLio.UserInterface.MeshRegionProblemArea", true);
            ConstructorInfo constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Single();
            ParameterInfo[] parameters = constructor.GetParameters();
            // Region 3, with no facets and no loops, placed where it was found.
            object region = constructor.Invoke(new object[] { null, 3, EmptyList(parameters[2]), EmptyList(parameters[3]), null,
                parameters[5].ParameterType.GetField("Identity").GetValue(null) });
            type.GetProperty("Selected").SetValue(region, true);

            object copy = type.GetMethod("Clone").Invoke(region, null);

            Assert.IsType(type, copy);
            Assert.Equal(3, type.GetProperty("RegionIndex").GetValue(copy));
            // The copy is a new area: the selection of the one it was taken from is not carried over.
            Assert.False((bool)type.GetProperty("Selected").GetValue(copy));
        }

        [Fact]
        public void TheCurveTableToolLeavesTypedKeysToOtherHandlers()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type type = typeof(Bootstrapper).Assembly.GetType("OblaLio.UserInterface.MfgCurveTableHandler", true);
            // The answers for typed keys depend on no window or tool, so the handler is made without them.
            object handler = FormatterServices.GetUninitializedObject(type);
            Type keyboardHandler = type.GetInterfaces().Single(i => i.FullName == "OblaLio.UserInterface.IKeyboardHandler");

            bool pressHandled = (bool)keyboardHandler.GetMethod("ProcessKeyPress").Invoke(handler, new object[] { new KeyPressEventArgs('a') });
            bool upHandled = (bool)keyboardHandler.GetMethod("ProcessKeyUp").Invoke(handler, new object[] { new KeyEventArgs(Keys.A) });

            Assert.False(pressHandled);
            Assert.False(upHandled);
        }

        static object EmptyList(ParameterInfo collectionParameter)
        {
            return Activator.CreateInstance(typeof(List<>).MakeGenericType(collectionParameter.ParameterType.GetGenericArguments()[0]));
        }
    }
}
