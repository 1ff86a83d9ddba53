using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Intersect;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Plane = OblaLio.Api.V17.Geometry.Plane;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class SplitBody
    {
        private SplitBody()
        { }

        /// <summary>
        /// Split the provided bodies by the faces provided. Optionaly extend the faces to guarantee the split and all faces are on the same layer.
        /// Corresponds to the manual command Split Body.
        /// </summary>
        /// <param name="bodySelection">Bodies to split</param>
        /// <param name="toolFaces">Faces used to split body</param>
        /// <param name="extendSurfaces">Determines whether the surfaces should be extended or not</param>
        /// <returns>The result of the split</returns>
        public static SplitBodyResult Execute(ISelection bodySelection, ISelection toolFaces, bool extendSurfaces, ICommandInfo info = null)
        {
            // Only bodies are kept from the selection. Anything else selected is silently dropped
            // before the empty check.
            List<INominalBody> bodies = Walk.Filter<INominalBody>(bodySelection.GetEvaluations()).ToList();
            if (!bodies.Any())
            {
                throw new ArgumentException("No bodies selected");
            }

            // Only faces are used as tools. Datums and planes in this selection are ignored by
            // this overload.
            List<INominalFace> faces = Walk.Filter<INominalFace>(toolFaces.GetEvaluations()).ToList();
            if (!faces.Any())
            {
                throw new ArgumentException("No tools selected");
            }

            // The temporary info is created only after validation, so an invalid call creates
            // none.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var command = new SliceBodyByFacesCommandInitializer(((IHostWindow)InteractionWindow.ActiveWindow).Document, bodies, faces, extendSurfaces, new OblaLio.CommandResults(), info);

            return new SplitBodyResult(command.Execute(), info);
        }

        /// <summary>
        /// Split the provided bodies by the specified ISelection.  
        /// Corresponds to the manual command Split Body using a selected datum (plane) or a selected face (slicer).
        /// </summary>
        /// <param name="bodySelection">Bodies to split</param>
        /// <param name="slicer">Selected face or datum (plane) to split bodies</param>
        /// <param name="info">Command related data, directory path, etc</param>
        /// <returns></returns>
        public static SplitBodyResult Execute(ISelection bodySelection, ISelection slicer, ICommandInfo info = null)
        {
            // Stays false unless the datum split runs, and it is what the result reports when no
            // plane is found.
            var addedItems = false;
            var bodies = Walk.Filter<INominalBody>(bodySelection.GetEvaluations()).ToList();
            if (!bodies.Any())
            {
                throw new ArgumentException("No bodies selected");
            }
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            //first, check for selected datum: axis, point, or plane, and slice by datum candidate
            var datums = Walk.Filter<IDatum>(slicer.GetEvaluations()).ToList();
            // Datums are tried first. When the datum command reports added items, its result is
            // returned and the plane path is skipped.
            if (datums.Count > 0)
            {
                var command = new SliceBodyByDatumCommandInitializer(bodies, datums, new OblaLio.CommandResults(), info);
                addedItems = command.Execute();
                if (command.AddedItems != null)
                {
                    return new SplitBodyResult(addedItems, info);
                }
            }

            //second, check for plane, either normally selected, or based on face
            var plane = slicer.GetEvaluations().Select(GetPlane).FirstOrDefault(s => s != null);

            // Throws only when neither a datum nor a plane was found. A datum that added nothing,
            // with no plane, falls through to the final return.
            if (!datums.Any() && plane == null)
            {
                throw new ArgumentException("No tools selected");
            }

            if (plane != null)
            {
                var newPlane = OblaLio.Api.V17.Geometry.Plane.Wrap(plane);
                // Delegates to the plane overload, which filters the bodies again from the
                // original selection.
                return Execute(bodySelection, newPlane, info);
            }

            return new SplitBodyResult(addedItems, info);

        }


        /// <summary>
        ///  Split the provided bodies with the provided plane.
        /// </summary>
        /// <param name="bodySelection">Bodies to split</param>
        /// <param name="plane">Plane to split the bodies</param>
        /// <param name="info">Command related data, directory path, etc.</param>
        /// <returns>The result of the split</returns>
        public static SplitBodyResult Execute(ISelection bodySelection, Plane plane, ICommandInfo info = null)
        {
            List<INominalBody> bodies = Walk.Filter<INominalBody>(bodySelection.GetEvaluations()).ToList();
            if (!bodies.Any())
            {
                throw new ArgumentException("No bodies selected");
            }

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Bodies are split by the unwrapped internal plane. The fourth argument is always null
            // here.
            var command = new SliceBodyByPlaneCommandInitializer(bodies, WrapperHelper.RemoveWrapper(plane), new OblaLio.CommandResults(), null, info);
            return new SplitBodyResult(command.Execute(), info);
        }


        /// <summary>
        /// Try to get a Plane from the selection, either in the form of a raw plane, or a face containing a plane
        /// This is shared with the manual Split command
        /// </summary>
        /// <param name="eval">Selected item to find a plane in</param>
        /// <returns>The found plane</returns>
        private static IPlane GetPlane(IEvaluation eval)
        {
            // A direct plane takes priority. Only when there is none is a tool plane built from
            // the selection as a single SelectionPoint.
            IPlane planeFromObject = PlaneFactory.GetPlaneFromObject(eval);
            if (planeFromObject != null)
            {
                return planeFromObject;
            }
            return ToolPlaneFactory.CreatePlaneFromSelection(CollectionHelper.Create(new SelectionPoint(eval)));
        }

    }
}
