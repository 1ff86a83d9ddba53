using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System.Collections;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Provides methods to implment the Mirror Faces command.
    /// </summary>
    [ScriptGeneratorType(typeof(MirrorFaceCommandInitializer))]
    public class MirrorFaces
    {
        /// <summary>
        /// The constructor is private so the class serves only as a holder for a static script
        /// command.
        /// </summary>
        private MirrorFaces()
        { }

        /// <summary>
        /// Executes the Mirror Faces command.  Mirroring faces on a deleted body will throw a non-localized exception.
        /// </summary>
        /// <param name="selection">Faces to mirror</param>
        /// <param name="mirrorPlane">Mirror Plane (Face, Datum Plane, or Sketch Plane) used for mirroring.</param>
        /// <param name="options">Mirror options.</param>
        /// <param name="info"> An object used to collect information during the execution of the command and to add content to the History (primarily for internal use). </param>
        /// <returns MethodId="2" cref = "MirrorFacesCommandResult"/>
        [ScriptGeneratorMethodId(2)]
        [SelectionValidationAttribute2("Mirror", "selection", SelectionType.Face, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptFaceBodySelectionError")]
        [SelectionValidationAttribute2("Mirror", "mirrorPlane", SelectionType.Face | SelectionType.Datum, 1, ValidationComparer.Min, "ScriptSecondarySelection", "Select a DatumPlane or Face to mirror about", "ScriptFaceDatumSelectionError")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static MirrorFacesCommandResult Execute(ISelection selection,
                                                       ISelection mirrorPlane,
                                                       MirrorOptions options,
                                                       ICommandInfo info = null)
        {
            // The validation rules come from this method's own attributes, so editing them changes
            // what is accepted.
            var validationAttributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            ICollection<IEvaluation> selected = SelectionValidation.SelectionValid(validationAttributes, selection, "selection");
            ICollection<IEvaluation> mirrorEvals = SelectionValidation.SelectionValid(validationAttributes, mirrorPlane, "mirrorPlane");
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            ICollection<SelectionPoint> selPts = new List<SelectionPoint>();
            // Non-face entries are dropped silently, so the face list may end up empty without
            // raising an error.
            foreach (var item in selected)
            {
                INominalFace face = item as INominalFace;
                if (face != null)
                    selPts.Add(new SelectionPoint(face));
            }

            

            // The plane is checked before the sketch plane is resolved, so a missing plane raises
            // its own message.
            if (mirrorEvals.Count > 0)
            {
                IEvaluation mirrorPln = CollectionHelper.GetFirstMember(mirrorEvals);
                if (mirrorPln == null) throw new ArgumentException("Invalid mirror plane selected");
            }
            else throw new ArgumentException("No mirror plane selected");

            //Get sketch plane for planar faces
            var commandPlane = OblaLio.Api.V23.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            // Axes are not turned into datum planes here as they are in Mirror.Execute, so the
            // helper must resolve the object directly.
            OblaLio.Geometry.IPlane mirrPlane = OblaLio.Sketch.SketchMirrorHelper.GetMirrorPlaneFromObject(OblaLio.Collections.CollectionHelper.GetFirstMember(mirrorEvals), commandPlane);
            if (mirrPlane == null) throw new ArgumentException("Invalid mirror plane selected");

            // All faces are mirrored in a single command against a one-plane collection.
            return new MirrorFacesCommandResult( 
                new MirrorFaceCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selPts, new System.Collections.ObjectModel.Collection<OblaLio.Geometry.IPlane>() { mirrPlane }, CollectionHelper.GetFirstMember(mirrorEvals), options.MergeObjects, options.CreateRelationships, new OblaLio.CommandResults(), info).Execute(),
                info);
        }
    }
}
