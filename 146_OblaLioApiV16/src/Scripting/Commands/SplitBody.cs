using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Intersect;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// This command splits bodies using plane and face tools.
    /// </summary>
    public class SplitBody
    {
        private SplitBody()
        {

        }

        /// <summary>
        /// Executes the Split Body command
        /// </summary>
        /// <param name="bodySelection">The bodies to split.</param>
        /// <param name="toolFaces">The selection of faces to use to split the body.</param>
        /// <param name="extendSurfaces">If true, the surface will be extended if needed to split the whole body.</param>
        /// <param name="info">The optional command information.</param>
        /// <returns>The result of the command.</returns>
        public static SplitBodyResult Execute(ISelection bodySelection, ISelection toolFaces, bool extendSurfaces,
            ICommandInfo info = null)
        {
            // Only nominal bodies count; a selection with none of them is rejected before any tool
            // is checked.
            var body = bodySelection.GetEvaluations().Filter<INominalBody>().ToList();
            if (!body.Any())
                throw new System.ArgumentException("No bodies selected");
            var faces = toolFaces.GetEvaluations().Filter<INominalFace>().ToList();
            if (!faces.Any())
                throw new System.ArgumentException("No tools selected");
            SliceBodyByFacesCommandInitializer splitBodyByFacesCommand = new SliceBodyByFacesCommandInitializer(InteractionWindow.ActiveWindow.Document, body, faces, extendSurfaces, new OblaLio.CommandResults(), info);
            var result = splitBodyByFacesCommand.Execute();

            // AddedItems may be null after execution, in which case an empty body list is returned
            // with the command's result.
            if (splitBodyByFacesCommand.AddedItems != null)
                return new SplitBodyResult(result, DesignBodyGeneral.Wrap(splitBodyByFacesCommand.AddedItems.OfType<INominalBody>().ToList<INominalBody>()));
            else
                return new SplitBodyResult(result, new List<IDesignBody>());
        }

        /// <summary>
        /// Executes the Split Body command
        /// </summary>
        /// <param name="bodySelection">The bodies to split.</param>
        /// <param name="slicer">Either datums or objects that a plane can be taken from, used to split the body.</param>
        /// <param name="info">The optional command information.</param>
        /// <returns>The result of the command.</returns>
        public static SplitBodyResult Execute(ISelection bodySelection, ISelection slicer, ICommandInfo info = null)
        {
            var result = false;
            var body = bodySelection.GetEvaluations().Filter<INominalBody>().ToList();
            if (!body.Any())
                throw new System.ArgumentException("No bodies selected");
            // Datums take priority; a plane is derived from the selection only if the datum split
            // gives no added items or none were given.
            var planes = slicer.GetEvaluations().Filter<IDatum>().ToList();
            if (planes.Count > 0)
            {
                SliceBodyByDatumCommandInitializer splitBodyCommand = new SliceBodyByDatumCommandInitializer(body, planes, new OblaLio.CommandResults(), info);
                result = splitBodyCommand.Execute();
                if (splitBodyCommand.AddedItems != null)
                    return new SplitBodyResult(result, DesignBodyGeneral.Wrap(splitBodyCommand.AddedItems.OfType<INominalBody>().ToList<INominalBody>()));
            }

            // The first evaluation that yields a plane, directly or from a tool plane built on
            // that single pick, is used; the rest are ignored.
            var plane = slicer.GetEvaluations().Select(GetPlane).FirstOrDefault(s => s != null);
            // Fails only when the selection has neither a datum nor anything a plane can be taken
            // from.
            if (planes.Count == 0 && plane == null)
                throw new System.ArgumentException("No tools selected");

            // Delegates to the plane overload, which reselects the bodies itself.
            if (plane != null)
                return Execute(bodySelection, Plane.Wrap(plane), info);
            return new SplitBodyResult(result, new List<IDesignBody>());
        }

        /// <summary>
        /// Executes the Split Body command
        /// </summary>
        /// <param name="bodySelection">The bodies to split.</param>
        /// <param name="plane">The plane to split the bodies.</param>
        /// <param name="info">The optional command information.</param>
        /// <returns>The result of the command.</returns>
        public static SplitBodyResult Execute(ISelection bodySelection, Plane plane, ICommandInfo info = null)
        {
            var body = bodySelection.GetEvaluations().Filter<INominalBody>().ToList();
            if (!body.Any())
                throw new System.ArgumentException("No bodies selected");
            SliceBodyByPlaneCommandInitializer splitBodyCommand = new SliceBodyByPlaneCommandInitializer(body, plane.RemoveWrapper(), new OblaLio.CommandResults(), null, info);
            var result = splitBodyCommand.Execute();

            if (splitBodyCommand.AddedItems != null)
                return new SplitBodyResult(result, DesignBodyGeneral.Wrap(splitBodyCommand.AddedItems.OfType<INominalBody>().ToList<INominalBody>()));
            else
                return new SplitBodyResult(result, new List<IDesignBody>());
        }

        static OblaLio.Geometry.IPlane GetPlane(IEvaluation eval)
        {
            // Objects that already define a plane are used directly; otherwise a tool plane is
            // built from a one-point selection, which may still be null.
            OblaLio.Geometry.IPlane plane = PlaneFactory.GetPlaneFromObject(eval);
            if (plane != null)
                return plane;

            return ToolPlaneFactory.CreatePlaneFromSelection(new SelectionPoint[]
            {
                new SelectionPoint(eval, null)
            }.Create<SelectionPoint>());
        }
    }
}
