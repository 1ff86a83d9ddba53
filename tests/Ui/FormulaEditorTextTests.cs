using System;
using System.Reflection;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Text typed into the formula editor, checked through the program's own code. The formula editor's model (144 FormulaWrapper) is
    /// internal to the main assembly, so it is reached by name.
    /// </summary>
    public class FormulaEditorTextTests
    {
        [Fact]
        public void TextTypedInsideAFieldsRenderedValueLandsRightAfterTheField()
        {
            Type formulaType = typeof(Bootstrapper).Assembly.GetType("OblaLio.FormulaWrapper", true);
            object formula = Activator.CreateInstance(formulaType, true);
            MethodInfo insertString = formulaType.GetMethod("InsertString");
            MethodInfo insertField = formulaType.GetMethod("Insert");

            // "ab", a field (a formula renders as 0 in "F" format, "0.00"), then "cd": "ab0.00cd".
            insertString.Invoke(formula, new object[] { "ab", -1 });
            insertField.Invoke(formula, new object[] { Activator.CreateInstance(formulaType, true), -1 });
            insertString.Invoke(formula, new object[] { "cd", -1 });

            // Offset 3 falls inside the field's rendered "0.00"; the field counts whole, so the text goes right after it.
            insertString.Invoke(formula, new object[] { "X", 3 });

            Assert.Equal("ab\n<~" + 0d.ToString("F") + "~>\nXcd\n", formula.ToString());
        }
    }
}
