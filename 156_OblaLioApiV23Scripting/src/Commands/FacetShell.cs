/*
 * Turns selected bodies into shell meshes for scripts. Execute validates the body selection and,
 * when given, the open face selection, then requires the additive manufacturing license. It fills
 * in default options and the info fallback, and resolves an optional custom pattern body. It
 * converts each option into the argument form MeshShellCommandInitializer expects, runs the
 * command and returns its Execute result with the info in a FacetShellResult.
 */
using System;
using System.Linq;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Scripting.Internal;
using System.Reflection;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
	/// <summary>
	/// Mesh command to convert a solid body into a shell mesh with a given thickness
	/// </summary>
	public class FacetShell 
	{
		#region Internal Commands
        [SelectionValidationAttribute2("FacetShell", "bodies", SelectionType.AllModel, 0, ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("FacetShell", "openFaces", SelectionType.AllModel, 0, ValidationComparer.None, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static FacetShellResult Execute(ISelection bodies, ISelection openFaces, FacetShellOptions options = null, ICommandInfo info = null)
        {
            // The bodies and open faces arguments are each validated against their own label.
            var arrEval = SelectionValidation.SelectionValid
               (
                   MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                   bodies, "bodies"
               );
            // A null openFaces skips its validation entirely; the null then reaches the
            // initializer as a null list, so the shell is built with no open faces chosen.
            var openEval = (openFaces == null) ? null : SelectionValidation.SelectionValid
               (
                   MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                   openFaces, "openFaces"
               );
            // The license is checked only after both selections are validated, so a bad selection
            // reports its validation error before a missing license is seen.
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
               {
                  throw new Exception("Improper license");
               }

               IInteractionWindow ActiveWindow = InteractionWindow.ActiveWindow;
               if (options == null)
               {
                    options = new FacetShellOptions();
               }

               // Wrap the info object in a mock if not otherwise set
               info = info ?? ((Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo));

               // Only the first INominalBody among the pattern's evaluations is used; the pattern
               // is null when CustomPattern is unset or holds no nominal body.
               var pattern = options.CustomPattern == null ? null : options.CustomPattern.GetEvaluations().OfType<INominalBody>().FirstOrDefault();

                // The sign of the thickness encodes the direction: Outward keeps it as given and
                // any other direction negates it, so 2.0 with an inward direction becomes -2.0.
                // The infill type is converted to its internal form, the third argument is always
                // null, and results are always added to the nominal bodies.
                return new FacetShellResult(new MeshShellCommandInitializer(ActiveWindow,
                        arrEval.Select(e => new SelectionPoint(e)).ToList(), null,
                        (openEval == null) ? null : openEval.Select(e => new SelectionPoint(e)).ToList(),
                        o: options.Direction == ThickenDirection.Outward ? options.Thickness : options.Thickness * -1, i: options.InfillIncrement, it: options.InfillThickness,
                        r: options.FilletRadius, f: options.InfillType.GetInternalInfillType(), k: options.KeepOriginal, p: pattern, boundingBoxFit: options.ScaleToFit, vi: options.AllowVariableInfill, addToNominalBodies: true,
                        info: info).Execute(), info);
        }
		#endregion
	}
}
