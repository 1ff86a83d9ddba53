/*
 * Bend tool for sketch curves: it installs a BendHandler and decides which picked targets can be
 * bent and which section mode the tool opens in. While enabled it listens for section events on
 * the window. Under the super sketcher licence, in Open2d mode with no active sketching datum, it
 * starts a new sketch when the section plane already carries sketch geometry. IsValid narrows
 * picks to non-periodic lines, circles and ellipses of non-zero length, with extra checks on
 * generated, fully constrained and DCM-owned curves.
 */
using System;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.Commands;
namespace OblaLio.UserInterface
{
    class BendTool : SketchTool
    {
        public BendTool(IInteractionWindow window)
            : base(window)
        {
            SetHandler(new BendHandler(window));
        }

        public override void CleanupInitialSelection()
        {
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning when nothing changes keeps a handler from being attached twice, or
                // detached when it was never attached.
                if (value == this.IsEnabled)
                    return;
                if (value)
                {
                    this.Window.ShowSectionChanged += Window_ShowSectionChanged;
                    this.Window.SectionModeChanged += Window_SectionModeChanged;
                }
                else
                {
                    this.Window.ShowSectionChanged -= Window_ShowSectionChanged;
                    this.Window.SectionModeChanged -= Window_SectionModeChanged;
                }
                base.IsEnabled = value;
            }
        }

        /// <summary>
        /// Has the same body as Window_SectionModeChanged, so either event can trigger the new
        /// sketch.
        /// </summary>
        void Window_ShowSectionChanged(object sender, EventArgs e)
        {
            if (License.Instance.IsSuperSketcherEnabled && Window.SectionMode == SectionMode.Open2d && this.Window.ActiveDatumForSketching == null)
            {
                var part = CurrentPartHelper.GetCurrentPart(Window);
                // A datum qualifies when it holds at least one DCM sketch curve container and its
                // plane is coincident with the section plane.
                var datums = part.GetChildren<IDatum>().Where(p => p.GetChildren<IDCMSketchCurveContainer>().Any() && Geometry.Plane.Coincident(p.Plane, Window.SectionPlane));
                var entities = part.GetChildren<ISketchCurveContainer>();
                // The datum test runs first. The scan of every sketch curve's trimmed curve
                // against the section plane runs only if no datum matched.
                if (datums.Any() || entities.Any(p => p.SketchCurves.Any(q => Window.SectionPlane.ContainsCurve(q.TrimmedCurve))))
                {
                    var command = new SetNewSketchCommand(this.Window);
                    Session.Current.ExecuteCommand(command);
                }
            }
        }

        void Window_SectionModeChanged(object sender, EventArgs e)
        {
            if (License.Instance.IsSuperSketcherEnabled && Window.SectionMode == SectionMode.Open2d && this.Window.ActiveDatumForSketching == null)
            {
                var part = CurrentPartHelper.GetCurrentPart(Window);
                var datums = part.GetChildren<IDatum>().Where(p => p.GetChildren<IDCMSketchCurveContainer>().Any() && Geometry.Plane.Coincident(p.Plane, Window.SectionPlane));
                var entities = part.GetChildren<ISketchCurveContainer>();
                if (datums.Any() || entities.Any(p => p.SketchCurves.Any(q => Window.SectionPlane.ContainsCurve(q.TrimmedCurve))))
                {
                    var command = new SetNewSketchCommand(this.Window);
                    Session.Current.ExecuteCommand(command);
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.Normal; }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Open2d | SectionMode.Projection; }
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            // From Model under the licence, a root part with no nominal bodies, or with only null
            // entries, gives Open2d, and any non-null body gives Projection. Other modes, or no
            // licence, defer to the base.
            if (sectionMode == SectionMode.Model && License.Instance.IsSuperSketcherEnabled)
            {
                var rootPart = CurrentPartHelper.GetRootPart(this.Window);
                var activeNominalBodies = rootPart.GetChildren<INominalBody>();
                if(activeNominalBodies == null ||  activeNominalBodies.IsEmpty() )
                    return SectionMode.Open2d;

                if (!activeNominalBodies.Any(nominalBody => nominalBody != null))
                    return SectionMode.Open2d;

                return SectionMode.Projection;
            }
            return base.GetInitialMode(sectionMode, changeInfo);
        }

        public override bool IsValid(IEvaluation target, bool preselection)
        {
            // In dynamic plane mode every check below is skipped, and the base decides alone.
            if (DynamicPlaneMode)
            {
                return base.IsValid(target, preselection);
            }

            ISketchCurve sketchCurve = target as ISketchCurve;
            if (sketchCurve == null)
            {
                // A picked curve point is judged as its parent curve, so picking an endpoint
                // behaves like picking the curve.
                ICurvePoint curvePoint = target as ICurvePoint;
                if (curvePoint != null)
                    sketchCurve = curvePoint.Parent;
            }
            if (sketchCurve != null)
            {
                if (sketchCurve.IsGeneratedCurve && Window.SectionMode == SectionMode.Open2d)
                    return false;
                if (License.Instance.IsSuperSketcherEnabled)
                {

                    // In Open2d a curve needs an active datum and is refused when its DCM geometry
                    // is fully constrained. A null geometry passes, because the null-conditional
                    // comparison is false. Outside Open2d, anything inside a DCM sketch curve
                    // container is refused.
                    if (Window.SectionMode == SectionMode.Open2d)
                    {
                        IDatum datum = Window.ActiveDatumForSketching;
                        if (datum == null)
                            return false;
                        IDCMGeometry geom = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection(datum, sketchCurve, (DCMPointType)(-1));
                        if (geom?.GetStatus() == DCMNodeStatus.FullyConstrained)
                            return false;
                    }
                    else if (target.GetParent<IDCMSketchCurveContainer>() != null)
                        return false;
                }
                // A non-periodic circular arc of positive length passes, a periodic one falls
                // through to false, and a zero-length line is refused by the length test. Any
                // other curve type returns false.
                if (((IHasGeometry)sketchCurve.TrimmedCurve).IsGeometry<ILine>() || ((IHasGeometry)sketchCurve.TrimmedCurve).IsGeometry<ICircle>() || ((IHasGeometry)sketchCurve.TrimmedCurve).IsGeometry<IEllipse>())
                {
                    if (!sketchCurve.IsPeriodic)
                        return !Accuracy.LengthIsZero(sketchCurve.TrimmedCurve.Length);
                }
                return false;
            }
            // Nominal faces can't be picked in Open2d, and all remaining targets go to the base
            // check.
            if (target is INominalFace && Window.SectionMode == SectionMode.Open2d)
                return false;
            return base.IsValid(target, preselection);
        }

        public override string CommandName
        {
            get { return "Bend"; }
        }
    }
}
