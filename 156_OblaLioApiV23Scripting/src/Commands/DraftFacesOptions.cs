/*
 * Exposes face drafting and draft-angle lookup to scripts, and converts the draft side between the
 * script-facing and internal enums. Execute and GetDraftAngle follow the same path: validate both
 * selections against the method's own attributes, keep only faces, derive a reference plane from
 * the faces, then get one reference curve per drafted face. Execute passes those curves to the
 * internal draft command. GetDraftAngle instead measures the existing angle at each curve's
 * midpoint. Modify needs both calls in order: it measures first, then executes with the measured
 * angle plus the offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
using ExtrudeType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Maps one-to-one between the script-facing DraftSide and the internal
    /// OblaLio.Commands.DraftSide, one member per extension method.
    /// </summary>
    internal static class DraftSideHelper
    {
        /// <summary>
        /// Any value outside the four handled members, such as an integer cast to the enum, drops
        /// out of the switch and throws.
        /// </summary>
        public static DraftSide GetExternal(this global::OblaLio.Commands.DraftSide side)
        {
            switch (side)
            {
                case global::OblaLio.Commands.DraftSide.NoSplit:
                    return DraftSide.NoSplit;
                case global::OblaLio.Commands.DraftSide.This:
                    return DraftSide.This;
                case global::OblaLio.Commands.DraftSide.Other:
                    return DraftSide.Other;
                case global::OblaLio.Commands.DraftSide.Both:
                    return DraftSide.Both;
            }

            throw new ArgumentOutOfRangeException("Side", side, null);
        }

        /// <summary>
        /// The inverse of GetExternal; the same four members map back, and any other value throws.
        /// </summary>
        public static global::OblaLio.Commands.DraftSide GetInternal(this DraftSide side)
        {
            switch (side)
            {
                case  DraftSide.NoSplit:
                    return global::OblaLio.Commands.DraftSide.NoSplit;
                case DraftSide.This:
                    return global::OblaLio.Commands.DraftSide.This;
                case DraftSide.Other:
                    return global::OblaLio.Commands.DraftSide.Other;
                case DraftSide.Both:
                    return global::OblaLio.Commands.DraftSide.Both;
            }

            throw new ArgumentOutOfRangeException("Side", side, null);
        }
    }

    /// <summary>
    /// Holds only static script entry points; the private constructor stops callers from creating
    /// instances.
    /// </summary>
    public class DraftFaces
    {
        private DraftFaces()
        {
        }

        /// <summary>
        /// Drafts the selected faces against the reference faces by draftAngle. Returns a result
        /// with false when no draft reference can be derived from the faces, otherwise whatever the
        /// internal command reports, together with the command info used.
        /// </summary>
        [SelectionValidationAttribute2("Draft", "selectObject", SelectionType.Faces, 0, ValidationComparer.GreaterOrEqual, "ScriptSelection", null, "ScriptFaceSelectionError")]
		[SelectionValidationAttribute2("Draft", "refFacesObject", SelectionType.Faces, 0, ValidationComparer.GreaterOrEqual, "ScriptSecondarySelection", null, "ScriptFaceSelectionError")]
		[ValueParameter("draftAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDraftAngle", null)]
		[LocalizedParameter("draftSide", "ScriptDraftSide")]
        [LocalizedParameter("extrudeType", "ScriptExtrudeType")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static DraftFacesResult Execute(ISelection selectObject, ISelection refFacesObject, DraftSide draftSide, double draftAngle, ExtrudeType extrudeType, DraftOptions options, ICommandInfo info = null)
        {
            bool result = false;
			// Reads the SelectionValidationAttribute2 entries on this method, so the parameter
			// names given in the attributes must match the strings passed to SelectionValid below.
			List<SelectionValidationAttribute2> attrs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
            
			var targetsObj = SelectionValidation.SelectionValid(attrs, selectObject, "selectObject");
			var targetsRef = SelectionValidation.SelectionValid(attrs, refFacesObject, "refFacesObject");
			
            // A temporary command info is created only when the caller passes none; the same
            // object goes to the command and back in the result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<SelectionPoint> targetObjObject = new List<SelectionPoint>();
            // Entries that are not INominalFace are dropped without an error, so a mixed selection
            // drafts only its faces.
            foreach (var selectionPoint in targetsObj)
            {
                var face = selectionPoint as INominalFace;
                if (face != null)
                    targetObjObject.Add(new SelectionPoint(face, null));
            }
            ICollection<SelectionPoint> targetRefObject = new List<SelectionPoint>();
            foreach (var selectionPoint in targetsRef)
            {
                var face = selectionPoint as INominalFace;
                if (face != null)
                    targetRefObject.Add(new SelectionPoint(face, null));

            }
            // Unwraps the filtered points back to plain face lists, in selection order, for the
            // geometry helpers.
            var faces = targetObjObject.Select(p => p.Target as INominalFace).ToList();
            var faces2 = targetRefObject.Select(p => p.Target as INominalFace).ToList();
           
            
            ISurface surface;
            IPlane plane;
            Direction draftDir;
            // On failure, no command runs and result stays false, so the caller gets a false
            // result rather than an exception.
            if (CommandHelper.GetDraftReference(faces, faces2.Cast<IEvaluation>().ToList(), out draftDir, out surface, out plane))
            {
                Direction sideDir = Direction.Zero;
                Direction newSideDir = Direction.Zero;
                INominalFace splitFace;
                Dictionary<INominalFace, ITrimmedCurve> referenceSet;
                Point3D position = Point3D.Origin;
                // Yields the reference set, one trimmed curve per face to draft; the other out
                // values are not used here.
                CommandHelper.GeReferenceCurves(faces, faces2, plane, draftSide.GetInternal(), out splitFace,
                    out referenceSet, out position, out sideDir, out newSideDir);
                // The internal command takes faces as SelectionPoint keys, so each face is wrapped
                // again with a null second argument.
                var setDictionary = new Dictionary<SelectionPoint, ITrimmedCurve> ();
                foreach (var pair in referenceSet)
                {
                    INominalFace referenceObj = pair.Key;
                    ITrimmedCurve referenceRef = pair.Value;
                    setDictionary.Add(new SelectionPoint(referenceObj, null), referenceRef);
                }

                // The script ExtrudeType is converted to the internal enum by
                // ScriptingHelper.ConvertEnum.
                global::OblaLio.Commands.ExtrudeType internalExtrudeType =
                    ScriptingHelper.ConvertEnum<global::OblaLio.Commands.ExtrudeType, ExtrudeType>(extrudeType);
                // Copies the four flags from the script options into the internal
                // ModificationOptions.
                var opt = new ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity,
                    options.MaintainOffsetRelationships, options.Modify3D);
                // The draft side is converted again here because the command takes the internal
                // enum.
                result = new global::OblaLio.Commands.DraftFacesCommandInitializer(InteractionWindow.ActiveWindow, setDictionary, targetObjObject, targetRefObject,
                    plane, draftAngle, opt, draftSide.GetInternal(), internalExtrudeType, info).Execute();
            }
            return new DraftFacesResult(result, info);
        }

		
		/// <summary>
		/// Changes the existing draft by a relative amount instead of setting an absolute angle.
		/// </summary>
		[SelectionValidationAttribute2("Draft", "selectObject", SelectionType.Faces, 0, ValidationComparer.GreaterOrEqual, "ScriptSelection", null, "ScriptFaceSelectionError")]
		[SelectionValidationAttribute2("Draft", "refFacesObject", SelectionType.Faces, 0, ValidationComparer.GreaterOrEqual, "ScriptSecondarySelection", null, "ScriptFaceSelectionError")]
		[ValueParameter("angleOffset", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDraftAngle", null)]
		[LocalizedParameter("draftSide", "ScriptDraftSide")]
        [LocalizedParameter("extrudeType", "ScriptExtrudeType")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static DraftFacesResult Modify(ISelection selectObject, ISelection refFacesObject, DraftSide draftSide, double angleOffset, ExtrudeType extrudeType, DraftOptions options, ICommandInfo info = null)
		{
			// For example, a measured angle a and an angleOffset b make Execute draft to a + b. If
			// no angle can be measured, GetDraftAngle throws before anything runs.
			var draftAngle = GetDraftAngle(selectObject, refFacesObject, draftSide);
            return Execute(selectObject, refFacesObject, draftSide, draftAngle + angleOffset, extrudeType, options, info);
		}

        /// <summary>
        /// Measures the current draft angle of the selected faces relative to the reference plane.
        /// It builds the same reference set as Execute but runs no command.
        /// </summary>
        [SelectionValidationAttribute2("Draft", "selectObject", SelectionType.Faces, 0, ValidationComparer.GreaterOrEqual, "ScriptSelection", null, "ScriptFaceSelectionError")]
        [SelectionValidationAttribute2("Draft", "refFacesObject", SelectionType.Faces, 0, ValidationComparer.GreaterOrEqual, "ScriptSecondarySelection", null, "ScriptFaceSelectionError")]
        [LocalizedParameter("draftSide", "ScriptDraftSide")]
        public static double GetDraftAngle(ISelection selectObject, ISelection refFacesObject, DraftSide draftSide)
        {
            // Stays null until a face yields an angle, so the first measured angle sets the value
            // that every later face must match.
            double? result = null;
            
            List<SelectionValidationAttribute2> attrs = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();           
            var targetsObj = SelectionValidation.SelectionValid(attrs, selectObject, "selectObject");
            var targetsRef = SelectionValidation.SelectionValid(attrs, refFacesObject, "refFacesObject");

            ICollection<SelectionPoint> targetObjObject = new List<SelectionPoint>();
            ICollection<SelectionPoint> targetRefObject = new List<SelectionPoint>();
            foreach (var selectionPoint in targetsObj)
            {
                var face = selectionPoint as INominalFace;
                if (face != null)
                    targetObjObject.Add(new SelectionPoint(face, null));
            }

            foreach (var selectionPoint in targetsRef)
            {
                var face = selectionPoint as INominalFace;
                if (face != null)
                    targetRefObject.Add(new SelectionPoint(face, null));
            }

            var faces = targetObjObject.Select(p => p.Target as INominalFace).ToList();
            var faces2 = targetRefObject.Select(p => p.Target as INominalFace).ToList();

            ISurface surface;
            IPlane plane;
            Direction draftDir;
            // If no reference plane is found, result stays null and the method throws after the
            // block.
            if (CommandHelper.GetDraftReference(faces, faces2.Cast<IEvaluation>().ToList(), out draftDir, out surface, out plane))
            {
                Direction sideDir = Direction.Zero;
                Direction newSideDir = Direction.Zero;
                INominalFace splitFace;
                Dictionary<INominalFace, ITrimmedCurve> referenceSet;
                Point3D position = Point3D.Origin;
                CommandHelper.GeReferenceCurves(faces, faces2, plane, draftSide.GetInternal(), out splitFace,
                    out referenceSet, out position, out sideDir, out newSideDir);
                var setDictionary = new Dictionary<SelectionPoint, ITrimmedCurve> ();
                foreach (var pair in referenceSet)
                {
                    INominalFace referenceObj = pair.Key;
                    ITrimmedCurve referenceRef = pair.Value;
                    setDictionary.Add(new SelectionPoint(referenceObj, null), referenceRef);

                    // Samples each reference curve at proportion 0.5, its midpoint, and uses the
                    // tangent direction there.
                    ICurveEvaluation midEvalP = referenceRef.EvalProportion(0.5);
                    Point3D midpoint = midEvalP.Point;
                    Direction faceDraftDir = midEvalP.Derivative.Direction;

                    double _draftAngleResult;
                    // Faces whose angle cannot be measured are skipped instead of failing the
                    // whole call.
                    if (global::OblaLio.Commands.DraftFacesCommand.TryGetInitialDraftAngle(referenceObj.ModelerFace, midpoint, faceDraftDir, plane.Direction, out _draftAngleResult))
                    {
                        // Angles are compared within the tolerance of Accuracy.CompareAngle, so
                        // faces with different drafts make the method throw instead of returning
                        // one of them.
                        if (result != null && Accuracy.CompareAngle(_draftAngleResult, result.Value) != 0)
                        {
                            throw new ArgumentException("Failed to determine draft angle from provided selections");
                        }

                        result = _draftAngleResult;
                    }
                }

            }

            // A null result here means no face produced an angle, whether the plane lookup failed
            // or every face was skipped.
            if (result != null)
                return result.Value;
            throw new ArgumentException("Failed to determine draft angle from provided selections");

        }
    }
}
