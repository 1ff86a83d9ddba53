using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Helpers;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The required flag a script gives a selection input
    /// (API 23 InputHelper).
    /// </summary>
    public class SelectionInputRequiredTests
    {
        static bool IsSelectionRequired(object selection)
        {
            return (bool)selection.GetType().GetProperty("IsSelectionRequired").GetValue(selection);
        }

        [Fact]
        public void ASelectionTakesTheRequiredFlagTheScriptGives()
        {
            object optional = InputHelper.CreateSelection("Faces", SelectionFilter.Face, 1, false);
            object validated = InputHelper.CreateSelection(o => true, "Faces", 1);

            Assert.False(IsSelectionRequired(optional));
            Assert.True(IsSelectionRequired(validated));
        }
    }
}
