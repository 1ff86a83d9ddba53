/*
 * Declares a COM-creatable class with one method, which takes a physics type and a simulation type
 * and writes a flag back through a ref bool, plus a set of dispatch identifiers; the class has no
 * managed body, so the runtime routes calls to the COM object registered under the class GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport, Guid("19ec4464-a768-4594-addc-41aee4bd8309")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _SolverValidationClass : ISolverValidation
    {
        /// <summary>
        /// The extern declaration with InternalCall leaves the body to the runtime's COM interop,
        /// and ref requires the caller to pass an already assigned bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckSolverValidity(Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eAnalysisType, ref bool vbIsValid);
    }

    /// <summary>
    /// The values fall into three blocks, 10–15, 1000–1006 and 1100–1105, and the 1100 block
    /// repeats the 1000 block's offsets 0–5 with no offset 6.
    /// </summary>
    public enum kDispId_SolverAddIn
    {
        DISPID_SolverAddIn = 10,
        DISPID_SolverAddInDoList = 11,
        DISPID_SolverAddInRestartList = 12,
        DISPID_SolverAddInRedrawListView = 13,
        DISPID_SolverAddInEmptyEvent = 14,
        DISPID_SolverAddInRestart = 15,
        DISPID_ExternalLoadAddInDoTree = 1000,
        DISPID_ExternalLoadAddInDoList = 1001,
        DISPID_ExternalLoadAddInDoWorksheet = 1002,
        DISPID_ExternalLoadAddinDoDependentTree = 1003,
        DISPID_ExternalLoadAddInDoListNoRedraw = 1004,
        DISPID_ExternalLoadAddInDoGraphics = 1005,
        DISPID_ExternalLoadAddInDoState = 1006,
        DISPID_MappingValidationAddInDoTree = 1100,
        DISPID_MappingValidationAddInDoList = 1101,
        DISPID_MappingValidationAddInDoWorksheet = 1102,
        DISPID_MappingValidationAddinDoDependentTree = 1103,
        DISPID_MappingValidationAddInDoListNoRedraw = 1104,
        DISPID_MappingValidationAddInDoGraphics = 1105,
    }
}
