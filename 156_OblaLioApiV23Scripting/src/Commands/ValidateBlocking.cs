using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IBlocking = OblaLio.IBlocking;
    using Session = OblaLio.UserInterface.Session;
    //! <parameterdoc name="blocking">The blocking to set as the active one</parameterdoc>
    //! <parameterdoc name="nFree">The maximum number of free mesh elements allowed on a Hybrid blocking. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nSwept">The maximum number of swept mesh elements allowed on a Hybrid blocking. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nMapped">The maximum number of mapped elements allowed on a Hybrid blocking. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nSingleEdges">The minimum number of single edge mesh segments allowed on a Structured blocking. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nDoubleEdges">The minimum number of double edge mesh segments allowed on a Structured blocking. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nMultipleEdges">The minimum number of multiple edge mesh segments allowed on a Structured blocking. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nSingleFaces">The minimum number of single face mesh segments allowed on a Structured blocking.. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nDoubleFaces">The minimum number of double face mesh segments allowed on a Structured blocking.. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="nMultipleFaces">The minimum number of multiple face mesh segments allowed on a Structured blocking. Specify 0 for no limit.</parameterdoc>
    //! <parameterdoc name="quality">The skewness quality threshold using the VCU method. Elements below this threshold will be reported. Set to -1 for no limit.</parameterdoc>
    //! <command sketchtoolresourceid="Bmp.ValidateBlocking" img="synergy://Commands/opt_SC_VALIDATE_BLOCK" caption="ValidateBlocking" path="Blocking>PostProcess">
    //!     <icons>
    //!         <icon path="synergy://Commands/opt_SC_VALIDATE_BLOCK/Large"   img="synergy://Icons/FriendlyCore.ValidateBlocking/21x21" width="21" height="21" />
    //!         <icon path="synergy://Commands/opt_SC_VALIDATE_BLOCK/Small"   img="synergy://Icons/FriendlyCore.ValidateBlocking/10x10" width="10" height="10" />
    //!         <icon path="synergy://Commands/opt_SC_VALIDATE_BLOCK/Badge"   img="synergy://Icons/FriendlyCore.ValidateBlocking/16x16" width="16" height="16" />
    //!         <icon path="synergy://Commands/opt_SC_VALIDATE_BLOCK/Toolbar" img="synergy://Icons/FriendlyCore.ValidateBlocking/16x16" width="16" height="16" />
    //!     </icons>
    //! </command>
    public class ValidateBlocking
    {
        //! <parameter>blocking</parameter>
        //! <parameter>nFree</parameter>
        //! <parameter>nSwept</parameter>
        //! <parameter>nMapped</parameter>
        //! <parameter>quality</parameter>
        //! <parameter copy="CommandInfo"/>
        //! <feature feature="TBU_API_COMMANDS" apiVersion="23.1">
        //! <returns type="ValidateBlocking Result"/>
        //! </feature>
        //! <feature feature="V232_API_COMMANDS_SELECTIONPARAMS" legacyFeatureToSuppress="TBU_API_COMMANDS" apiVersion="23.2">
        //! <returns type="ValidateBlocking Result"/>
        //! </feature>
        //! <feature feature="V241_API_COMMANDS_VALIDATEBLOCKING">
        //! <returns type="ValidateBlocking Result"/>
        //! </feature>
        [SelectionValidationAttribute2("ValidateBlocking", "blocking", SelectionType.All, 0)]
        [IntValidation("nFree",   int.MinValue, int.MaxValue)]
        [IntValidation("nSwept",  int.MinValue, int.MaxValue)]
        [IntValidation("nMapped", int.MinValue, int.MaxValue)]
        [IntValidation("nSingleEdges",   int.MinValue, int.MaxValue)]
        [IntValidation("nDoubleEdges",   int.MinValue, int.MaxValue)]
        [IntValidation("nMultipleEdges", int.MinValue, int.MaxValue)]
        [IntValidation("nSingleFaces",   int.MinValue, int.MaxValue)]
        [IntValidation("nDoubleFaces",   int.MinValue, int.MaxValue)]
        [IntValidation("nMultipleFaces", int.MinValue, int.MaxValue)]
        [ValueParameter("quality", ScriptValueType.Length, -double.MaxValue, double.MaxValue)]
        public static ValidateBlockingResult Execute(ISelection blocking
                                                      , int nFree
                                                      , int nSwept
                                                      , int nMapped
                                                      , double quality
                                                      , ICommandInfo info = null)
        {

            // Only the first IBlocking in the selection is used; any further blockings are
            // ignored. First() throws if the selection evaluates to no blocking, so the command
            // never reaches the initializer in that case.
            IBlocking objBlocking = blocking.GetEvaluations().OfType<IBlocking>().First();

            // A caller-supplied info is kept so its Created and other collections reach the
            // script; otherwise a temporary one is made so the result always has an info to
            // report.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // This overload takes no edge or face segment limits, so all six are fixed at -1
            // rather than 0. Keep these values in step with the other overloads when changing what
            // -1 means to the initializer.
            int nSingleEdges = -1;
            int nDoubleEdges = -1;
            int nMultipleEdges = -1;
            int nSingleFaces = -1;
            int nDoubleFaces = -1;
            int nMultipleFaces = -1;
            // nNodes and nElem are not parameters here, so both are passed as 0, while the segment
            // limits above use -1.
            int nNodes = 0;
            int nElem = 0;
            // The tolerance is fixed at 0.05 here; the overloads that take a tolerance pass the
            // caller's value instead.
            double tolerance = 0.05;
            // All three overloads build the same initializer with the same argument order; only
            // the source of the segment limits, node and element counts and tolerance differs.
            var cmd = new ValidateBlockingCommandInitializer(InteractionWindow.ActiveWindow, objBlocking, nFree, nSwept, nMapped
                    , nSingleEdges, nDoubleEdges, nMultipleEdges, nSingleFaces, nDoubleFaces, nMultipleFaces
                    , nNodes, nElem
                    , quality, tolerance, info);

            // The result pairs whatever the command returns with the same info that was passed to
            // the initializer.
            return new ValidateBlockingResult(cmd.Execute(), info);
        }

        //! <parameter>blocking</parameter>
        //! <parameter>nFree</parameter>
        //! <parameter>nSwept</parameter>
        //! <parameter>nMapped</parameter>
        //! <parameter>nNodes</parameter>
        //! <parameter>nElem</parameter>
        //! <parameter>quality</parameter>
        //! <parameter>tolerance</parameter>
        //! <parameter copy="CommandInfo"/>
        //! <feature feature="V250_API_COMMANDS_VALIDATEBLOCKING">
        //! <returns type="ValidateBlocking Result"/>
        //! </feature>
        public static ValidateBlockingResult Execute(ISelection blocking
                                                      , int nFree
                                                      , int nSwept
                                                      , int nMapped
                                                      , int nNodes
                                                      , int nElem
                                                      , double quality
                                                      , double tolerance
                                                      , ICommandInfo info = null)
        {
    
            // As in the first overload, only the first IBlocking is used and First() throws when
            // there is none.
            IBlocking objBlocking = blocking.GetEvaluations().OfType<IBlocking>().First();

            // A temporary info is created only when the caller passed none, so caller-supplied
            // info objects are filled in place.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The edge and face segment limits are still not exposed here and default to -1; only
            // the node and element counts and the tolerance come from the caller.
            int nSingleEdges = -1;
            int nDoubleEdges = -1;
            int nMultipleEdges = -1;
            int nSingleFaces = -1;
            int nDoubleFaces = -1;
            int nMultipleFaces = -1;
            // The argument order must match the initializer's: free, swept and mapped limits, then
            // six segment limits, then nodes, elements, quality and tolerance.
            var cmd = new ValidateBlockingCommandInitializer(InteractionWindow.ActiveWindow, objBlocking, nFree, nSwept, nMapped
                    , nSingleEdges, nDoubleEdges, nMultipleEdges, nSingleFaces, nDoubleFaces, nMultipleFaces
                    , nNodes, nElem
                    , quality, tolerance, info);

            return new ValidateBlockingResult(cmd.Execute(), info);
        }

        //! <parameter>blocking</parameter>
        //! <parameter>nFree</parameter>
        //! <parameter>nSwept</parameter>
        //! <parameter>nMapped</parameter>
        //! <parameter>nSingleEdges</parameter>
        //! <parameter>nDoubleEdges</parameter>
        //! <parameter>nMultipleEdges</parameter>
        //! <parameter>nSingleFaces</parameter>
        //! <parameter>nDoubleFaces</parameter>
        //! <parameter>nMultipleFaces</parameter>
        //! <parameter>nNodes</parameter>
        //! <parameter>nElem</parameter>
        //! <parameter>quality</parameter>
        //! <parameter>tolerance</parameter>
        //! <parameter copy="CommandInfo"/>
        //! <feature feature="V250_API_COMMANDS_VALIDATEBLOCKING2">
        //! <returns type="ValidateBlocking Result"/>
        //! </feature>
        public static ValidateBlockingResult Execute(ISelection blocking
                                                      , int nFree
                                                      , int nSwept
                                                      , int nMapped
                                                      , int nSingleEdges
                                                      , int nDoubleEdges
                                                      , int nMultipleEdges
                                                      , int nSingleFaces
                                                      , int nDoubleFaces
                                                      , int nMultipleFaces
                                                      , int nNodes
                                                      , int nElem
                                                      , double quality
                                                      , double tolerance
                                                      , ICommandInfo info = null)
        {

            // Every limit comes from the caller in this overload; First() still throws if no
            // IBlocking is selected.
            IBlocking objBlocking = blocking.GetEvaluations().OfType<IBlocking>().First();

            // Falls back to a temporary info only when none was given.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // No defaults are applied here, so values such as 0 or -1 are forwarded unchanged and
            // their meaning is left to the initializer.
            var cmd = new ValidateBlockingCommandInitializer(InteractionWindow.ActiveWindow, objBlocking, nFree, nSwept, nMapped
                    , nSingleEdges, nDoubleEdges, nMultipleEdges, nSingleFaces, nDoubleFaces, nMultipleFaces
                    , nNodes, nElem
                    , quality, tolerance, info);

            // The caller's info, or the temporary one, is returned with the command result.
            return new ValidateBlockingResult(cmd.Execute(), info);
        }
    }
}
