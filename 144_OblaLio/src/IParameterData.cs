/*
 * Data for editing a parameter: its evaluation, the design parameter to edit, liveness and editing
 * flags, label, unit, value info and start and end text. TrySetEvalValue takes a step and a window
 * and returns a bool. GetValueValidator returns a string-to-string validator.
 */
using OblaLio.UserInterface;
using System;
using OblaLio.Api.V20;
using OblaLio.ElroNia;
using OblaLio.Numeric;

namespace OblaLio
{
    internal interface IParameterData
    {
        IEvaluation Evaluation { get; }

        ISrDesignParameter SrDesignParameterToEdit { get; }

        bool IsEvalAlive { get; }

        bool IsEditing { get; }

        string GetLabel();

        String GetUnitStr();

        ValueInfo GetValueInfo();

        string GetStartValueText();

        string GetEndValueText();

        bool TrySetEvalValue(int step, IInteractionWindow window);

        Func<string, string> GetValueValidator();
    }
}
