/*
 * Exposes four script entry points that run a body simplification command at levels zero to three.
 * Each one gets a command info, turning the selection's evaluations into a list of selection
 * points for nominal bodies only. It then builds the level's command initializer against the
 * active window and runs it. The same info goes both to the initializer and to the returned
 * result. The methods share no state and may be called in any order.
 */
using System;
using System.Collections.Generic;

using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using Options = OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands 
{
    public class IcepakSimplify
    {
	/// <summary>
	/// The private constructor stops instances from being made, so callers reach the command only
	/// through the static methods.
	/// </summary>
	private IcepakSimplify() {}

	/// <summary>
	/// Level zero takes only the preserve-original choice from its options.
	/// </summary>
	[SelectionValidationAttribute2("IcepakSimplify", "targetSel", (SelectionType)32767, 0, 0, "ScriptSelection", null, "ScriptSelectionError")]
	[LocalizedParameter("options", "ScriptOptions")]
	public static IcepakSimplifyResult ExecuteLevelZero(Selection.ISelection targetSel, IcepakSimplifyLevelZeroOptions options, global::OblaLio.Commands.Script.ICommandInfo info = null)
	{
	    // A caller-supplied info is kept; otherwise a temporary one comes from the current
	    // session's script object manager, and the `as` cast leaves null if that object is not an
	    // ICommandInfo.
	    info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

	    ICollection<SelectionPoint> targetSelection = new List<SelectionPoint>();
	    // A null selection or one with no evaluations leaves the list empty, and the command is
	    // still built and executed with that empty collection.
	    if(targetSel != null && SelectionMethods.GetEvaluations(targetSel).Count > 0)
	        foreach(global::OblaLio.IEvaluation evaluation in SelectionMethods.GetEvaluations(targetSel))
	        {
	            // Evaluations that are not nominal bodies fail the cast and are skipped, so a
	            // selection of three items with one body yields a single selection point.
	            global::OblaLio.INominalBody body = evaluation as global::OblaLio.INominalBody;
	            if(body != null)
	            {
	                targetSelection.Add(new SelectionPoint(body));
	            }
	        }

        // Execution happens inside the result's constructor call, and the command's outcome is
        // paired with the same info used to run it.
        return new IcepakSimplifyResult((new global::OblaLio.Commands.IcepakSimplifyLevelZeroCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, targetSelection, options.PreserveOriginal, info)).Execute(), info);
	}

	/// <summary>
	/// Level one adds clean-up, split and colour-randomising choices from the second options
	/// object, while preserve-original still comes from the first.
	/// </summary>
	[SelectionValidationAttribute2("IcepakSimplify", "targetSel", (SelectionType)32767, 0, 0, "ScriptSelection", null, "ScriptSelectionError")]
	[LocalizedParameter("options0", "ScriptOptions0")]
	[LocalizedParameter("options1", "ScriptOptions1")]
	public static IcepakSimplifyResult ExecuteLevelOne(Selection.ISelection targetSel, IcepakSimplifyLevelZeroOptions options0, IcepakSimplifyLevelOneOptions options1, global::OblaLio.Commands.Script.ICommandInfo info = null)
	{
	    info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

	    ICollection<SelectionPoint> targetSelection = new List<SelectionPoint>();
	    if(targetSel != null && SelectionMethods.GetEvaluations(targetSel).Count > 0)
	        foreach(global::OblaLio.IEvaluation evaluation in SelectionMethods.GetEvaluations(targetSel))
	        {
	            global::OblaLio.INominalBody body = evaluation as global::OblaLio.INominalBody;
	            if(body != null)
	            {
	                targetSelection.Add(new SelectionPoint(body));
	            }
	        }

        // The initializer expects clean-up, split and randomize-colours before preserve-original,
        // so argument order differs from the order of the options parameters.
        return new IcepakSimplifyResult((new global::OblaLio.Commands.IcepakSimplifyLevelOneCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, targetSelection, options1.CleanUp, options1.Split, options1.RandomizeColors, options0.PreserveOriginal, info)).Execute(), info);
	}

	/// <summary>
	/// Level two carries every level-one choice and adds axis enforcement, points on arc and a
	/// length threshold from the third options object.
	/// </summary>
	[SelectionValidationAttribute2("IcepakSimplify", "targetSel", (SelectionType)32767, 0, 0, "ScriptSelection", null, "ScriptSelectionError")]
	[LocalizedParameter("options0", "ScriptOptions0")]
	[LocalizedParameter("options1", "ScriptOptions1")]
	[LocalizedParameter("options2", "ScriptOptions2")]
	public static IcepakSimplifyResult ExecuteLevelTwo(Selection.ISelection targetSel, IcepakSimplifyLevelZeroOptions options0, IcepakSimplifyLevelOneOptions options1, IcepakSimplifyLevelTwoOptions options2, global::OblaLio.Commands.Script.ICommandInfo info = null)
	{
	    info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

	    ICollection<SelectionPoint> targetSelection = new List<SelectionPoint>();
	    if(targetSel != null && SelectionMethods.GetEvaluations(targetSel).Count > 0)
	        foreach(global::OblaLio.IEvaluation evaluation in SelectionMethods.GetEvaluations(targetSel))
	        {
	            global::OblaLio.INominalBody body = evaluation as global::OblaLio.INominalBody;
	            if(body != null)
	            {
	                targetSelection.Add(new SelectionPoint(body));
	            }
	        }

        // The axis setting is passed as its underlying integer, so an enum member whose value is 2
        // reaches the initializer as 2.
        return new IcepakSimplifyResult((new global::OblaLio.Commands.IcepakSimplifyLevelTwoCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, targetSelection, options1.CleanUp, options1.Split, options1.RandomizeColors, (int)options2.EnforceAxis, options2.PointsOnArc, options2.LengthThreshold, options0.PreserveOriginal, info)).Execute(), info);
	}

	/// <summary>
	/// Level three takes no options objects and so passes no preserve-original choice; its only
	/// setting is the facet quality.
	/// </summary>
	[SelectionValidationAttribute2("IcepakSimplify", "targetSel", (SelectionType)32767, 0, 0, "ScriptSelection", null, "ScriptSelectionError")]
	[LocalizedParameter("facetQuality", "ScriptFacetQuality")]
	public static IcepakSimplifyResult ExecuteLevelThree(Selection.ISelection targetSel, FacetQuality facetQuality, global::OblaLio.Commands.Script.ICommandInfo info = null)
	{
	    info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

	    ICollection<SelectionPoint> targetSelection = new List<SelectionPoint>();
	    if(targetSel != null && SelectionMethods.GetEvaluations(targetSel).Count > 0)
	        foreach(global::OblaLio.IEvaluation evaluation in SelectionMethods.GetEvaluations(targetSel))
	        {
	            global::OblaLio.INominalBody body = evaluation as global::OblaLio.INominalBody;
	            if(body != null)
	            {
	                targetSelection.Add(new SelectionPoint(body));
	            }
	        }

        // The facet quality is converted to its underlying integer before it reaches the
        // initializer.
        return new IcepakSimplifyResult((new global::OblaLio.Commands.IcepakSimplifyLevelThreeCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, targetSelection, (int)facetQuality, info)).Execute(), info);
	}
    }
}
