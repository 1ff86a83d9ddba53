/*
 * Creates datum planes in the current part of the active design context from a point and Z
 * direction, a point and two in-plane directions, a plane, a frame or a selection. The plane and
 * frame overloads forward only their origin and Z direction to the point-and-Z overload. The
 * selection overload first derives one plane through CreatePlaneFromSelection. If every selected
 * object is a coordinate system, it makes three planes from that frame's axis pairs, all recorded
 * in one shared command info. Success is judged from the planes the initializer reports, or from a
 * count of created objects, not from Execute's return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Scripting.Utils;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using ICoordinateSystem = OblaLio.ICoordinateSystem;
    [ScriptGeneratorType(typeof(CreateDatumPlanesCommandInitializer))]
    public class DatumPlaneCreator
    {
        
        public static DatumPlaneResult Create(OblaLio.Api.V23.Geometry.Point origin, OblaLio.Api.V23.Geometry.Direction zDir, bool select = true, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // One internal plane is built from the unwrapped origin and Z direction and passed to
            // the initializer as a single-element list.
            OblaLio.Commands.CreateDatumPlanesCommandInitializer csInit = new CreateDatumPlanesCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().CurrentPart, new List<OblaLio.Geometry.IPlane> {new OblaLio.Geometry.Plane(OblaLio.Api.V23.Geometry.Point.Unwrap("origin", origin), OblaLio.Api.V23.Geometry.Direction.Unwrap("zDir", zDir))}, null, select, info, false);
            // Execute's return value is ignored; the outcome is read from CreatedPlane afterwards.
            csInit.Execute();
            // A null or empty CreatedPlane list means no plane was made, which gives a failed
            // result that still carries the info.
            if (((csInit.CreatedPlane == null) 
                        || (csInit.CreatedPlane.Count == 0)))
            {
                return new DatumPlaneResult(false, info);
            }
            else
            {
                return new DatumPlaneResult(true, info);
            }
        }
        
        [ScriptGeneratorMethodId(1)]
        [LocalizedParameterAttribute("origin", "ScriptOrigin", null)]
        [LocalizedParameterAttribute("xDir", "ScriptXDir", null)]
        [LocalizedParameterAttribute("yDir", "ScriptYDir", null)]
        [LocalizedParameterAttribute("select", "ScriptSelect", null)]
        public static DatumPlaneResult Create(OblaLio.Api.V23.Geometry.Point origin, OblaLio.Api.V23.Geometry.Direction xDir, OblaLio.Api.V23.Geometry.Direction yDir, bool select = true, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // Same flow as the Z-direction overload, except the plane is built from an origin and
            // two in-plane directions, X and Y.
            OblaLio.Commands.CreateDatumPlanesCommandInitializer csInit = new CreateDatumPlanesCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().CurrentPart, new List<OblaLio.Geometry.IPlane> {new OblaLio.Geometry.Plane(OblaLio.Api.V23.Geometry.Point.Unwrap("origin", origin), OblaLio.Api.V23.Geometry.Direction.Unwrap("xDir", xDir), OblaLio.Api.V23.Geometry.Direction.Unwrap("yDir", yDir))}, null, select, info, false);
            csInit.Execute();
            if (((csInit.CreatedPlane == null) 
                        || (csInit.CreatedPlane.Count == 0)))
            {
                return new DatumPlaneResult(false, info);
            }
            else
            {
                return new DatumPlaneResult(true, info);
            }
        }
        
        [ScriptGeneratorMethodId(2)]
        [LocalizedParameterAttribute("plane", "ScriptPlane", null)]
        [LocalizedParameterAttribute("select", "ScriptSelect", null)]
        public static DatumPlaneResult Create(Plane plane, bool select = false, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Only the plane's origin and Z direction are used, so its X and Y axes do not reach
            // the created plane. The select default here is false, while both point overloads
            // default to true.
            return DatumPlaneCreator.Create(plane.Frame.Origin, plane.Frame.DirZ, select, info);
        }
        
        [ScriptGeneratorMethodId(3)]
        [LocalizedParameterAttribute("frame", "ScriptFrame", null)]
        [LocalizedParameterAttribute("select", "ScriptSelect", null)]
        public static DatumPlaneResult Create(Frame frame, bool select = false, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // As in the plane overload, only the frame's origin and Z direction are passed on.
            return DatumPlaneCreator.Create(frame.Origin, frame.DirZ, select, info);
        }
        
        [ScriptGeneratorMethodId(4)]
        [SelectionValidationAttribute2("CreatePlane", "selection", SelectionType.Any, 0, ValidationComparer.GreaterOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameterAttribute("select", "ScriptSelect", null)]
        public static DatumPlaneResult Create(ISelection selection, bool select = true, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The accepted selection is set by this overload's own SelectionValidationAttribute2,
            // read by reflection: any type, with a count of at least zero.
            OblaLio.Api.V23.Scripting.Selection.Selection selection_wrapper = new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(((SelectionValidationAttribute2[])(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2), false))), selection, "selection")));
            OblaLio.Api.V23.Geometry.Plane plane = DatumPlaneCreator.CreatePlaneFromSelection(selection_wrapper);
            // If no plane can be derived from the selection, the method fails at once without
            // running any command, and info may still be null here.
            if ((plane == null))
            {
                return new DatumPlaneResult(false, info);
            }
            DatumPlaneResult result_dp = new DatumPlaneResult(false, info);
            List<ICoordinateSystem> csList = new List<ICoordinateSystem>();
            bool bCheckCS = true;
            // Coordinate systems are collected in selection order. The first selected object that
            // is not one clears bCheckCS and ends the loop.
            foreach (SelectionPoint point in SelectionMethods.GetEvaluations(selection_wrapper).Select(eval => new SelectionPoint(eval)).ToList())
            {
                ICoordinateSystem csTemp = point.Target as ICoordinateSystem;
                if ((csTemp != null))
                {
                    csList.Add(csTemp);
                }
                else
                {
                    bCheckCS = false;
                    break;
                }
            }
            // Only a non-empty selection made up entirely of coordinate systems takes this branch.
            // In that case the derived plane is the first system's X/Y frame.
            if (((csList.Count > 0) 
                        && bCheckCS))
            {
                // The info is created before the three calls so that all of them record into the
                // same object.
                info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
                IList<OblaLio.IEvaluation> createdDpList = new List<OblaLio.IEvaluation>();
                // Objects already held by a reused info that are not marked deleted are kept.
                // Their count becomes the baseline priorCount.
                if ((info.Created != null))
                {
                    foreach (OblaLio.IEvaluation createdObject in info.Created)
                    {
                        if (!((OblaLio.IDeleteStateProvider)createdObject).IsDeleted)
                        {
                            createdDpList.Add(createdObject);
                        }
                    }
                }
                int priorCount = createdDpList.Count;
                // Three planes are made from the frame's axis pairs (X,Y), (Y,Z) and (Z,X), all
                // sharing the info. After each call, the datums the info lists as created are
                // appended.
                DatumPlaneCreator.Create(plane.Frame.Origin, plane.Frame.DirX, plane.Frame.DirY, select, info);
                createdDpList.AddRange(info.GetCreated<OblaLio.IDatum>().ToList());
                DatumPlaneCreator.Create(plane.Frame.Origin, plane.Frame.DirY, plane.Frame.DirZ, select, info);
                createdDpList.AddRange(info.GetCreated<OblaLio.IDatum>().ToList());
                DatumPlaneCreator.Create(plane.Frame.Origin, plane.Frame.DirZ, plane.Frame.DirX, select, info);
                createdDpList.AddRange(info.GetCreated<OblaLio.IDatum>().ToList());
                // The info's created list is replaced with the kept earlier objects plus the new
                // datums. The modified and deleted lists are passed back unchanged.
                info.Update(createdDpList, info.Modified, info.Deleted);
                // Success requires exactly three objects created by these calls; earlier objects
                // carried in a reused info are not counted.
                if (((info.Created.Count - priorCount) == 3))
                {
                    // For example, a reused info holding two live objects gives priorCount 2, so a
                    // created count of 5 afterwards means success, while 4 or 6 means failure.
                    result_dp = new DatumPlaneResult(true, info);
                }
                else
                {
                    // This failure result carries the info, like the other failure paths.
                    result_dp = new DatumPlaneResult(false, info);
                }
            }
            else
            {
                // Any other selection, including one that mixes coordinate systems with other
                // objects, yields a single plane from the derived plane's origin and its X and Y
                // directions.
                result_dp = DatumPlaneCreator.Create(plane.Frame.Origin, plane.Frame.DirX, plane.Frame.DirY, select, info);
            }
            return result_dp;
        }
        
        public static OblaLio.Api.V23.Geometry.Plane CreatePlaneFromSelection(OblaLio.Api.V23.Scripting.Selection.ISelection selectionObject)
        {
            // Derives one plane from the selection. It tries, in turn, the shown section plane for
            // an empty selection, the first coordinate system's frame, and then plane rules based
            // on sketch curves, section planes and lines. It returns null when no rule applies.
            OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // Each evaluation is wrapped as a SelectionPoint so that its Target can be type-tested
            // below.
            List<OblaLio.UserInterface.SelectionPoint> selectionList = SelectionMethods.GetEvaluations(selectionObject).Select(eval => new SelectionPoint(eval)).ToList();
            ICollection<OblaLio.Sketch.ISketchCurve> sketchCurveSelections = new List<OblaLio.Sketch.ISketchCurve>();
            ICollection<IEvaluation> evals = new List<IEvaluation>(selectionList.Count);
            foreach (SelectionPoint pickPoint in selectionList)
            {
                // Every target goes into evals for line derivation, while only non-generated
                // sketch curves are kept in sketchCurveSelections.
                evals.Add(pickPoint.Target);
                OblaLio.Sketch.ISketchCurve curve = pickPoint.Target as OblaLio.Sketch.ISketchCurve;
                if (((curve != null) 
                            && !curve.IsGeneratedCurve))
                {
                    sketchCurveSelections.Add(curve);
                }
            }
            // The section plane is used only when a section is shown and nothing is selected. A
            // non-empty selection, or no shown section, goes to the else branch.
            if (((window as IHasSectionSite).ShowSection 
                        && (selectionList.Count == 0)))
            {
                OblaLio.Drawing.DrawingWindow dwg = window as OblaLio.Drawing.DrawingWindow;
                // In a drawing window the section plane is returned only while sketching on the
                // part; otherwise the method falls through and returns null.
                if (((dwg == null) 
                            || dwg.SketchingOnPart))
                {
                    return OblaLio.Api.V23.Geometry.Plane.Wrap(((IHasSectionSiteReadOnly)(window)).SectionPlane);
                }
            }
            else
            {
                List<ICoordinateSystem> csList = new List<ICoordinateSystem>();
                bool bCheckCS = true;
                foreach (SelectionPoint point in selectionList)
                {
                    ICoordinateSystem csTemp = point.Target as ICoordinateSystem;
                    if ((csTemp != null))
                    {
                        csList.Add(csTemp);
                    }
                    else
                    {
                        bCheckCS = false;
                        break;
                    }
                }
                if (((csList.Count > 0) 
                            && bCheckCS))
                {
                    // The plane is built from the first coordinate system's origin and its X and Y
                    // directions; any further systems are ignored.
                    OblaLio.Geometry.IPlane plane = new OblaLio.Geometry.Plane(csList.First().Origin, csList.First().DirX, csList.First().DirY);
                    return OblaLio.Api.V23.Geometry.Plane.Wrap(plane);
                }
                // TryGetSectionPlane may derive a plane from the picked objects. It is replaced
                // below whenever another rule yields a plane.
                OblaLio.Geometry.IPlane actionPlane = OblaLio.Commands.ToolPlaneFactory.TryGetSectionPlane(selectionList, null);
                OblaLio.IPart part = OblaLio.CurrentPartHelper.GetCurrentPart(window);
                OblaLio.Geometry.IPlane result = null;
                // Exactly one non-generated sketch curve that is a line inside a sketch gives a
                // plane through that line, built from the line's direction and the sketch plane's
                // Z direction.
                if ((sketchCurveSelections.Count == 1))
                {
                    OblaLio.Sketch.ISketchCurve curve = OblaLio.Collections.CollectionHelper.GetFirstMember(sketchCurveSelections);
                    OblaLio.Geometry.ILine line = curve.TrimmedCurve.GetCurve<OblaLio.Geometry.ILine>();
                    OblaLio.Sketch.ISketch parentSketch = curve.Parent as OblaLio.Sketch.ISketch;
                    if (((line != null) 
                                && (parentSketch != null)))
                    {
                        result = new OblaLio.Geometry.Plane(line.Origin, line.Direction, parentSketch.Plane.DirZ);
                    }
                }
                // Only when no section plane was found does a line derived from all targets give
                // an arbitrary plane through that axis. That plane overwrites any sketch-curve
                // plane.
                if ((actionPlane == null))
                {
                    OblaLio.Geometry.ILine line = OblaLio.LineFactory.CreateLineFromObjects(evals);
                    if ((line != null))
                    {
                        result = OblaLio.PlaneFactory.GetArbitraryPlaneThroughAxis(line);
                    }
                }
                // Any plane in result wins over the section plane. For example, one sketch line
                // plus a section plane from the picks yields the sketch-line plane.
                if ((result != null))
                {
                    actionPlane = result;
                }
                // Without a current part for the window, nothing is returned, even when a plane
                // was found.
                if (((actionPlane != null) 
                            && (part != null)))
                {
                    return OblaLio.Api.V23.Geometry.Plane.Wrap(actionPlane.Plane);
                }
            }
            return null;
        }
    }
}
