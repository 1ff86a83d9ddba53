/*
 * Declares script-related enums: journal result codes with Success at zero and every other value a
 * distinct outcome, the selection form passed to IScriptEnvironment.GenerateSelection, and the
 * value kinds that GenerateCodeForParameter takes as a nullable argument.
 */
using System;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;

namespace OblaLio.Api.V19.Unsupported
{
    public enum JournalResultType
    {
        Success = 0,
        Failure = 1,
        FileNotFound = 2,
        ParseError = 3,
        ValidationError = 4,
        ExceptionError = 5,
        BreakPointHit = 6,
        ConfigStartFailure = 7
    }

    public enum ScriptSelectionType
    {
        SmartVariable = 0,
        Index = 1,
        Id = 2
    }

    public enum ScriptValueType
    {
        Angle = 0,
        Area = 1,
        Curvature = 2,
        Double = 3,
        Length = 4,
        PositiveLength = 5,
        PositiveInteger = 6,
        PositiveDouble = 7,
        NonNegativeDouble = 8,
        Percentage = 9,
        String = 10,
        Volume = 11
    }
}
