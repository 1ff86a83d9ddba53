using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Core;
using OblaLio.SheetMetal;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The skin surface tool's empty state, which the tool
    /// restores when it is turned on (SkinSurfaceHandlerState), and the sizes a round form of the
    /// create-form tool offers (SmtFormShapeCircle). The classes are internal, so they are reached
    /// by name.
    /// </summary>
    public class SkinSurfaceStateAndRoundFormTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void TheEmptySkinSurfaceStateEqualsTheStateOfATurnedOnToolWithNothingDrawn()
        {
            Type stateType = Program.GetType("OblaLio.UserInterface.SkinSurfaceHandlerState", true);
            Type curveHandleType = Program.GetType("OblaLio.UserInterface.SkinSurfaceCurveHandle", true);
            object empty = stateType.GetProperty("Empty", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            // As the tool records its state with no curve, loop or selection: empty collections,
            // then the undo curve handles of none.
            object state = Activator.CreateInstance(stateType, true);
            foreach (string name in new[] { "curves", "selections", "planes" })
            {
                FieldInfo field = stateType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                Type item = field.FieldType.GetGenericArguments()[0];
                field.SetValue(state, Activator.CreateInstance(typeof(List<>).MakeGenericType(item)));
            }
            stateType.GetMethod("SetUndoCurveHandles")
                .Invoke(state, new[] { Activator.CreateInstance(typeof(List<>).MakeGenericType(curveHandleType)) });

            // Equal, so turning the tool on records no undo step, and the comparison throws nothing.
            Assert.True((bool)stateType.GetMethod("Equals", new[] { stateType }).Invoke(empty, new[] { state }));
        }

        [Theory]
        [InlineData("OblaLio.UserInterface.SmtDimpleFormGroup")]
        [InlineData("OblaLio.UserInterface.SmtLouverFormGroup")]
        public void ARoundFormOffersTheRadiusItIsSizedBy(string group)
        {
            object formGroup = Activator.CreateInstance(Program.GetType(group, true), true);
            Type circleType = Program.GetType("OblaLio.UserInterface.SmtFormShapeCircle", true);
            object circle = Activator.CreateInstance(circleType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { formGroup, null, null, null }, null);

            var parameters = (SheetMetalFormParameterType)circleType.GetProperty("FullParameters").GetValue(circle);

            Assert.Equal(SheetMetalFormParameterType.Radius, parameters & SheetMetalFormParameterType.Radius);
        }
    }
}
