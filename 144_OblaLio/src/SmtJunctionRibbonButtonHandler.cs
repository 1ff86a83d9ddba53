/*
 * Connects the ribbon's sheet-metal junction buttons to handlers that read and set junction types
 * on the active window's selection. AddHandlers registers an execute and update pair for each
 * junction button. Each update handler asks TryGetSelectedType for the type shared by the
 * selection and checks the matching button. Each execute handler calls TrySetType, which applies
 * the type through SmtToolHelper and stores it as the sheet metal manager's current type, and
 * rootCommand_Update then shows that type's button image on the root command. The "None" button
 * instead removes the selected junctions through RemoveSheetMetalJunctionCommand.
 */
namespace OblaLio;

using System;
using System.Collections.Generic;
using Commands;
using Commands.SheetMetal;
using Geometry;
using Properties;
using OblaLio.Collections;
using SheetMetal;
using UICommands;
using UserInterface;

internal class SmtJunctionRibbonButtonHandler : SmtBaseRibbonButtonHandler<ISheetMetalJunction, SheetMetalJunctionType>
{
    public SmtJunctionRibbonButtonHandler(Core.DesignManager designManager, CoreCommandContainer commandContainer)
        : base(designManager, commandContainer, "SmtJunctionRoot", typeof(SmtJunctionTool), Resources.AssignJunctions)
    {
    }

    public override void AddHandlers()
    {
        base.AddHandlers();
        UICommandHelper.SetCommandHandlers("SmtJunctionBend", smtJunctionBendCommand_Execute, smtJunctionBendCommand_Update, true);
        UICommandHelper.SetCommandHandlers("SmtJunctionOverlapFull", smtJunctionOverlapFullCommand_Execute, smtJunctionOverlapFullCommand_Update, true);
        UICommandHelper.SetCommandHandlers("SmtJunctionOverlapPartial", smtJunctionOverlapPartialCommand_Execute, smtJunctionOverlapPartialCommand_Update, true);
        UICommandHelper.SetCommandHandlers("SmtJunctionOverlapNone", smtJunctionOverlapNoneCommand_Execute, smtJunctionOverlapNoneCommand_Update, true);
        UICommandHelper.SetCommandHandlers("SmtJunctionSharp", smtJunctionSharpCommand_Execute, smtJunctionSharpCommand_Update, true);
        UICommandHelper.SetCommandHandlers("SmtJunctionFlange", smtJunctionFlangeCommand_Execute, smtJunctionFlangeCommand_Update, true);
        UICommandHelper.SetCommandHandlers("SmtJunctionNone", smtJunctionNoneCommand_Execute, smtJunctionNoneCommand_Update, true);
    }

    protected override void rootCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        if (UpdateInfo.IsGeometryEmpty || UpdateInfo.IsSheetMetalUnfoldedPartActive || IsActiveDesignUnitNanometer())
        {
            command.Enabled = false;
            return;
        }

        var window = ActiveWindow;
        // With no active window, the command keeps its previous Enabled state and the base update
        // is skipped.
        if (window == null)
            return;

        // The cast assumes every active window implements IHasSheetMetalManager and throws
        // InvalidCastException otherwise.
        var smtMgr = ((IHasSheetMetalManager)window).SheetMetalManager;
        if (smtMgr == null)
        {
            command.Enabled = false;
            return;
        }

        // GetSmtJunctionCommand returns null for any type it has no case for, which leaves the
        // image as it was.
        var smtJunctionCommand = GetSmtJunctionCommand(smtMgr.CurrentJunctionType);
        command.Enabled = true;
        if (smtJunctionCommand != null)
            command.Image = smtJunctionCommand.Image; //Update the image based on the current type
        base.rootCommand_Update(sender, e);
    }

    private void smtJunctionBendCommand_Execute(object? sender, UICommandEventArgs e)
    {
        // The result of TrySetType is discarded, so a failed assignment gives no feedback from
        // this handler.
        _ = TrySetType(SheetMetalJunctionType.Bend);
    }

    private void smtJunctionBendCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        UpdateSmtJunctionCommand(command, SheetMetalJunctionType.Bend);
    }

    private void smtJunctionOverlapFullCommand_Execute(object? sender, UICommandEventArgs e)
    {
        _ = TrySetType(SheetMetalJunctionType.OverlapFull);
    }

    private void smtJunctionOverlapFullCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        UpdateSmtJunctionCommand(command, SheetMetalJunctionType.OverlapFull);
    }

    private void smtJunctionOverlapPartialCommand_Execute(object? sender, UICommandEventArgs e)
    {
        _ = TrySetType(SheetMetalJunctionType.OverlapPartial);
    }

    private void smtJunctionOverlapPartialCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        UpdateSmtJunctionCommand(command, SheetMetalJunctionType.OverlapPartial);
    }

    private void smtJunctionOverlapNoneCommand_Execute(object? sender, UICommandEventArgs e)
    {
        _ = TrySetType(SheetMetalJunctionType.OverlapNone);
    }

    private void smtJunctionOverlapNoneCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        UpdateSmtJunctionCommand(command, SheetMetalJunctionType.OverlapNone);
    }

    private void smtJunctionSharpCommand_Execute(object? sender, UICommandEventArgs e)
    {
        _ = TrySetType(SheetMetalJunctionType.Sharp);
    }

    private void smtJunctionSharpCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        UpdateSmtJunctionCommand(command, SheetMetalJunctionType.Sharp);
    }

    private void smtJunctionFlangeCommand_Execute(object? sender, UICommandEventArgs e)
    {
        _ = TrySetType(SheetMetalJunctionType.Flange);
    }

    private void smtJunctionFlangeCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        UpdateSmtJunctionCommand(command, SheetMetalJunctionType.Flange);
    }

    private void smtJunctionNoneCommand_Execute(object? sender, UICommandEventArgs e)
    {
        var window = ActiveWindow;
        // The command runs only when TryGetArguments finds junctions in the root context. The
        // update handler below uses the same test, so the button is enabled exactly when executing
        // it would act.
        if (window != null
            && RemoveSheetMetalJunctionCommand.TryGetArguments(((IHasRootContext)window).RootContext, out var junctions))
        {
            Session.Current.ExecuteCommand(new RemoveSheetMetalJunctionCommand(window, junctions, false));
        }
    }

    private void smtJunctionNoneCommand_Update(object? sender, EventArgs e)
    {
        var command = (UICommand)sender!;
        bool enabled = false;
        var window = ActiveWindow;
        if (window != null
            && RemoveSheetMetalJunctionCommand.TryGetArguments(((IHasRootContext)window).RootContext, out var junctions))
        {
            enabled = true;
        }
        command.Enabled = enabled;
    }

    protected override void StartAssignmentTool()
    {
        var window = ActiveWindow;
        // Installs a new SmtJunctionTool as an added tool, labelled with the base's
        // assignmentToolString, and ignores the result.
        _ = SetToolCommand.Execute(window, new SmtJunctionTool(window), assignmentToolString, SetToolOperation.Add);
    }

    protected override bool TryGetSelectedType(out SheetMetalJunctionType type)
    {
        var window = ActiveWindow;
        if (window == null || (window as IHasRootContext)!.RootContext is null)
            return TryGetHelper.Failed(out type);

        // A single selected nominal edge decides the result on its own: it is Sharp if it is a
        // sharp edge of a web part, and otherwise no type is reported. In either case the junction
        // and edge merging below is skipped.
        if ((window as IHasRootContext)!.RootContext!.SingleSelection is INominalEdge nomEdge)
        {
            if (nomEdge.GetParent<IPart>().Type == PartType.Web && SheetMetalGeometry.IsSharpEdge(nomEdge))
            {
                type = SheetMetalJunctionType.Sharp;
                return true;
            }
            else
            {
                return TryGetHelper.Failed(out type);
            }
        }

        // Both sources are queried. If both yield a type, they must agree: for example, selected
        // junctions that are all Bend plus edges that are all Sharp give no type, so no button is
        // checked. If only one source yields a type, that type is used.
        var juncType1Falg = TryGetSelectionJunctionTypeFromJunctions((window as IHasRootContext)!.RootContext!, out var juncType1);
        var juncType2Falg = TryGetSelectionJunctionTypeFromEdges((window as IHasRootContext)!.RootContext!, out var juncType2);
        if (juncType1Falg && juncType2Falg)
        {
            if (juncType1 == juncType2)
            {
                type = juncType1;
                return true;
            }
            else
            {
                return TryGetHelper.Failed(out type);
            }
        }
        else if (juncType1Falg)
        {
            type = juncType1;
            return true;
        }
        else if (juncType2Falg)
        {
            type = juncType2;
            return true;
        }
        else
        {
            return TryGetHelper.Failed(out type);
        }
    }

    protected override bool TrySetType(SheetMetalJunctionType junctionType)
    {
        var window = ActiveWindow;
        if (window == null)
            return false;
        var context = (window as IHasRootContext)!.RootContext;
        if (context == null)
            return false;

        // For Sharp, live selected end edges are first passed to CheckAngleSheetMetalCommand with
        // the user's Create2DCorners setting. The general junction assignment follows for every
        // type.
        if (junctionType == SheetMetalJunctionType.Sharp)
        {
            var nomEdges = new LazyList<INominalEdge>();
            foreach (var nomEdge in context.FilterSelection<INominalEdge>())
            {
                if (NominalHelper.IsAlive(nomEdge) && SheetMetalGeometry.IsEndEdge(nomEdge))
                {
                    nomEdges.Add(nomEdge);
                }
            }

            if (nomEdges.Count > 0)
            {
                SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
                Session.Current.ExecuteCommand(new CheckAngleSheetMetalCommand(window, nomEdges.List, false,
                    settings.Create2DCorners));
            }
        }

        // CurrentJunctionType is set even when TrySetJunctionType fails, so the root button's
        // image follows the last requested type whatever the outcome.
        var ok = SmtToolHelper.TrySetJunctionType(window, context.Selection, junctionType, false);
        ((IHasSheetMetalManager)window).SheetMetalManager.CurrentJunctionType = junctionType;
        return ok;
    }

    protected override SheetMetalJunctionType GetCurrentType()
    {
        // Assumes an active window with a non-null sheet metal manager, and throws otherwise.
        return ((IHasSheetMetalManager)ActiveWindow!).SheetMetalManager!.CurrentJunctionType;
    }

    private bool TryGetSelectionJunctionTypeFromJunctions(IInteractionContext context, out SheetMetalJunctionType type)
    {
        // Maps each selected junction through GetJunctionType and asks TryGetCommonValue for a
        // value shared by them.
        return CollectionHelper.TryGetCommonValue<ISheetMetalJunction, SheetMetalJunctionType>(Walk.Filter<ISheetMetalJunction>(context.Selection),
            (junction) =>
            {
                return GetJunctionType(junction);
            }, out type);
    }

    private static SheetMetalJunctionType GetJunctionType(ISheetMetalJunction junction)
    {
        // A Bend junction whose master passes CheckIfFlangeJunction is reported as Flange, so the
        // Flange button is checked for it rather than Bend. The check's out values are discarded.
        if (junction.Type == SheetMetalJunctionType.Bend
            && SheetMetalJunctionHelper.CheckIfFlangeJunction(Occurrence.GetMaster(junction), out _, out _, out _, out _, out _))
        {
            return SheetMetalJunctionType.Flange;
        }
        else
        {
            return junction.Type;
        }
    }

    private bool TryGetSelectionJunctionTypeFromEdges(IInteractionContext context, out SheetMetalJunctionType type)
    {
        // Each selected edge maps to Sharp if it is a sharp edge of a web part, and to null
        // otherwise.
        if (!CollectionHelper.TryGetCommonValue<INominalEdge, SheetMetalJunctionType?>(Walk.Filter<INominalEdge>(context.Selection),
            (nomEdge) =>
            {
                if (nomEdge.GetParent<IPart>().Type == PartType.Web && SheetMetalGeometry.IsSharpEdge(nomEdge))
                {
                    return SheetMetalJunctionType.Sharp;
                }
                return (SheetMetalJunctionType?)null;
            }, out var junctionType))
        {
            return TryGetHelper.Failed(out type);
        }
        // A common value of null, such as when every selected edge is non-sharp, is treated as
        // failure, so only a definite Sharp is reported.
        if (!junctionType!.HasValue)
        {
            return TryGetHelper.Failed(out type);
        }
        type = junctionType.Value;
        return true;
    }

    private void UpdateSmtJunctionCommand(UICommand command, SheetMetalJunctionType type)
    {
        // When no selected type is found, the button is unchecked but its Enabled state is left
        // unchanged.
        if (!TryGetSelectedType(out var selectedType))
        {
            command.Checked = false;
            return;
        }
        // When a type is found, the button is enabled unless the geometry is empty, and is checked
        // only for the matching type.
        command.Enabled = !UpdateInfo.IsGeometryEmpty;
        command.Checked = selectedType == type;
    }

    /// <summary>
    /// Maps each junction type to its ribbon command using the same ids registered in AddHandlers.
    /// Any other value returns null.
    /// </summary>
    private static UICommand? GetSmtJunctionCommand(SheetMetalJunctionType junctionType)
    {
        switch (junctionType)
        {
            case SheetMetalJunctionType.Bend:
                return UICommandManager.Instance.GetUICommand("SmtJunctionBend");

            case SheetMetalJunctionType.OverlapFull:
                return UICommandManager.Instance.GetUICommand("SmtJunctionOverlapFull");

            case SheetMetalJunctionType.OverlapPartial:
                return UICommandManager.Instance.GetUICommand("SmtJunctionOverlapPartial");

            case SheetMetalJunctionType.OverlapNone:
                return UICommandManager.Instance.GetUICommand("SmtJunctionOverlapNone");

            case SheetMetalJunctionType.Sharp:
                return UICommandManager.Instance.GetUICommand("SmtJunctionSharp");

            case SheetMetalJunctionType.Flange:
                return UICommandManager.Instance.GetUICommand("SmtJunctionFlange");

            default:
                return null;
        }
    }
}
