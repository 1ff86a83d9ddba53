/*
 * Creates datum points from graphics or tree picks. IsValid accepts nominal faces and segments by
 * type alone, then anything DatumPoint can turn into a point, then defers to the base tool. Click
 * reads the preselection point rather than just the object. Outside progressive collection, it
 * derives a point plus pin info from that selection point and passes both to
 * CreateDatumPointCommand.Execute, along with the target's objects each wrapped in a
 * SelectionPoint. TreeClicked follows the same route but passes no pin info. GetData exposes the
 * current preselection point to callers that read command initializer data.
 */
using System;
using System.Collections.ObjectModel;
using System.Dynamic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Properties;

// ReSharper disable once CheckNamespace
namespace OblaLio.UserInterface;

internal class CreateDatumPointTool : CreateReferenceGeometryTool, IHasCommandInitializerData
{
    public CreateDatumPointTool(IInteractionWindow window)
        : base(window)
    {
    }

    public override bool IsValid(IEvaluation target, bool preselection)
    {
        if (target == null)
            return false;

        // Faces and segments pass on type alone, even before any point is derived from them.
        if (target is INominalFace || target is ISegment)
            return true;

        if (DatumPoint.GetPointFromReferences(target.Collection()) != null)
            return true;

        return base.IsValid(target, preselection);
    }

    public override void Click()
    {
        var selection = (SelectionPoint)CurrentContext.PreselectionPoint;
        var obj = selection.Target;
        if (obj == null)
        {
            Window.ResetSelection();
        }
        else
        {
            // In progressive mode, every clicked object except a TransientLine becomes transient
            // geometry and ends the click.
            if (Mode == ToolMode.Progressive && !(obj is TransientLine))
            {
                Window.AddTransientGeometry(obj);
                return;
            }
            
            // The `is { } point` pattern succeeds only for a non-null result. pinInfo comes from
            // the same call and goes into the command.
            if (DatumPoint.GetPointFromReferences(((ISelectionPoint)selection).Collection(), out var pinInfo) is { } point)
            {
                var singleSection = !Window.ShowSection && LegacyBehavior.IsLegacy(1.298);
                // Each object in the target's collection gets its own SelectionPoint, so the
                // command receives the references behind the point.
                var pointSelections = new Collection<SelectionPoint>();
                foreach (var e in obj.Collection())
                {
                    var sp = new SelectionPoint(e);
                    pointSelections.Add(sp);
                }
                
                CreateDatumPointCommand.Execute(Window, CurrentPartHelper.GetCurrentPart(Window), point,
                    pointSelections, pinInfo, singleSection);
            }

            // Under the 1.298 legacy behavior the tool ends after one click. Otherwise it stays
            // active for more points.
            if (LegacyBehavior.IsLegacy(1.298))
                ToolManager.Instance.CancelTool(this, Window);
        }
    }

    /// <summary>
    /// Packs the preselection point into an ExpandoObject under the member PreSelectionPoints and
    /// returns it as the IHasCommandInitializerData payload.
    /// </summary>
    public object GetData()
    {
        dynamic options = new ExpandoObject();
        options.PreSelectionPoints = CurrentContext.PreselectionPoint;
        return options;
    }

    public override bool SupportsLightweightFaces
    {
        get { return IsEnabled; }
    }

    protected override string SelectToolGuideCommandName
    {
        get
        {
            return "ToolGuideCreateDatumPointSelect";
        }
    }

    protected override string SelectAlignedToolGuideCommandName
    {
        get { return null; }
    }

    protected override string ProgressiveToolGuideCommandName
    {
        get
        {
            return "ToolGuideCreateDatumPointProgressive";
        }
    }

    protected override string SelectToolGuideStatusHint
    {
        get { return HintResources.DatumPointToolSelectStatusHint; }
    }

    protected override string ProgressiveToolGuideStatusHint
    {
        // There is no progressive status hint, and InitializeToolGuideDialog adds no buttons.
        get { return null; }
    }

    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
    }

    /// <summary>
    /// This overload without pin info returns a nullable point, hence point.Value after the null
    /// check. A false return means nothing was created; true follows creation.
    /// </summary>
    public override bool TreeClicked(IEvaluation obj)
    {
        var point = DatumPoint.GetPointFromReferences(obj.Collection());
        if (point == null)
            return false;

        var singleSection = !Window.ShowSection && LegacyBehavior.IsLegacy(1.298);
        var pointSelections = new Collection<SelectionPoint>();
        foreach (var e in obj.Collection())
        {
            var sp = new SelectionPoint(e);
            pointSelections.Add(sp);
        }
        
        CreateDatumPointCommand.Execute(Window, CurrentPartHelper.GetCurrentPart(Window), point.Value,
            pointSelections, null, singleSection);

        if (LegacyBehavior.IsLegacy(1.298))
            OnCancel(EventArgs.Empty);

        return true;
    }
}
