/*
 * Drafts model faces from a script by turning two selections into draft inputs and running the
 * draft command on the active window. Execute keeps only the nominal faces of the face selection
 * and of the reference selection. It asks CommandHelper for a draft plane and then for one trimmed
 * curve per face. These curves, the selection points, the angle, the extrude type and the
 * modification flags go to DraftFacesCommandInitializer. The command runs only when a draft
 * reference is found. The DraftSideHelper extensions convert the public DraftSide to the command
 * layer's enum and back.
 */
using System;
using System.Linq;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Each of the four sides maps to its namesake, so any other enum value, such as a cast
    /// integer, throws ArgumentOutOfRangeException in either direction.
    /// </summary>
    internal static class DraftSideHelper
    {
        public static DraftSide GetExternal(this OblaLio.Commands.DraftSide side)
        {
            switch (side)
            {
                case OblaLio.Commands.DraftSide.NoSplit:
                    return DraftSide.NoSplit;
                case OblaLio.Commands.DraftSide.This:
                    return DraftSide.This;
                case OblaLio.Commands.DraftSide.Other:
                    return DraftSide.Other;
                case OblaLio.Commands.DraftSide.Both:
                    return DraftSide.Both;
                default:
                    throw new ArgumentOutOfRangeException("Side", side, null);
            }
        }

        public static OblaLio.Commands.DraftSide GetInternal(this DraftSide side)
        {
            switch (side)
            {
                case DraftSide.NoSplit:
                    return OblaLio.Commands.DraftSide.NoSplit;
                case DraftSide.This:
                    return OblaLio.Commands.DraftSide.This;
                case DraftSide.Other:
                    return OblaLio.Commands.DraftSide.Other;
                case DraftSide.Both:
                    return OblaLio.Commands.DraftSide.Both;
                default:
                    throw new ArgumentOutOfRangeException("Side", side, null);
            }
        }
    }

    /// <summary>
    /// Help programmers draft faces.
    /// </summary>
    public class DraftFaces
    {
        /// <summary>
        /// A private constructor leaves the static Execute as the only way to use the class.
        /// </summary>
        private DraftFaces()
        {
        }

        
        /// <summary>
        /// Drafts the selected faces by the given angle relative to the reference faces.
        /// </summary>
        public static CommandResults.CommandResult Execute(ISelection selectObject, ISelection refFacesObject, DraftSide draftSide, 
            double draftAngle, CommandOptions.ExtrudeType extrudeType,
            CommandOptions.DraftOptions options, ICommandInfo commandInfo = null)
        {
            bool success = false;
            ICollection<SelectionPoint> selectionPoints = new List<SelectionPoint>();
                        ICollection<SelectionPoint> refPoints = new List<SelectionPoint>();
            
             
            // Evaluations that are not INominalFace are skipped without error, so a selection with
            // no faces yields an empty list here.
            foreach (OblaLio.IEvaluation o in SelectionMethods.GetEvaluations(selectObject))
            {
                INominalFace nominalFace = o as INominalFace;
                if (nominalFace != null) selectionPoints.Add(new SelectionPoint(nominalFace));
            }
            
            foreach (OblaLio.IEvaluation o in SelectionMethods.GetEvaluations(refFacesObject))
            {
                INominalFace nominalFace = o as INominalFace;
                if (nominalFace != null) refPoints.Add(new SelectionPoint(nominalFace));
            }
            
            // Only faces were added as targets, so these casts give the same faces back in
            // selection order.
            var  faces= selectionPoints.Select(p => p.Target as INominalFace).ToList();
            var  refFaces= refPoints.Select(p => p.Target as INominalFace).ToList();
            IPlane plane;
            ISurface surface;
            Direction normal;
            // When no reference normal, surface or plane can be derived, the draft is skipped and
            // the result reports failure without throwing.
            if (CommandHelper.GetDraftReference(faces, refFaces.ToList().Cast<IEvaluation>().ToList(), out normal, out surface, out plane))
            {
                Direction refDir = Direction.Zero;
                Direction pullDir = Direction.Zero;
                INominalFace thisFace = null;

                Dictionary<INominalFace, ITrimmedCurve> data;
                OblaLio.Geometry.Point3D origin = OblaLio.Geometry.Point3D.Origin;

                // Only the plane from GetDraftReference is passed on, and the out dictionary pairs
                // each face with the trimmed curve drafted from it.
                CommandHelper.GeReferenceCurves(faces, refFaces, plane, draftSide.GetInternal(), out thisFace, out data, out origin, 
                    out refDir, out pullDir);
                
                // The curves are re-keyed by SelectionPoint because the command initializer takes
                // selection points rather than faces.
                Dictionary<SelectionPoint, ITrimmedCurve> apiCurveDict= new Dictionary<SelectionPoint, ITrimmedCurve>();
                foreach (var item in data)
                {
                    var face = item.Key;
                    var tCurve = item.Value;
                    apiCurveDict.Add(new SelectionPoint(face), tCurve);
                    
                }
                
                var commandOptions = options;
                OblaLio.Commands.ExtrudeType exType = 
                                 ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(extrudeType);
                // The options argument is dereferenced here, so a null DraftOptions throws
                // NullReferenceException once a reference has been found.
                ModificationOptions mOption = new ModificationOptions(commandOptions.MaintainMirrorRelationships,
                                                                  commandOptions.MaintainConnectivity,
                                                                  commandOptions.MaintainOffsetRelationships, commandOptions.Modify3D);
                // The draft side is converted a second time for the initializer, and its Execute
                // result is the only source of success.
                success = new DraftFacesCommandInitializer(InteractionWindow.ActiveWindow, apiCurveDict, selectionPoints, refPoints, plane, draftAngle, mOption,
                    draftSide.GetInternal(), exType, commandInfo).Execute();
            }
            
            // The result carries only the success flag and no created or changed faces.
            return new CommandResults.CommandResult(success);
            
            
        }
    }
}
