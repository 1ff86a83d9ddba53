using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Selection rules shared by the meshing tools: which selected objects are mesh topology, which
    /// carry mesh controls, and the geometry that controls in a selection stand for.
    /// </summary>
    public static class AmiToolHelper
    {
        static ICollection<IEvaluation> ActiveSelection
        {
            get
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null || window.RootContext == null)
                    return new List<IEvaluation>();
                return window.RootContext.Selection;
            }
        }

        static bool IsMeshTopology(IEvaluation eval)
        {
            return eval is INominalBody || eval is INominalFace || eval is INominalEdge || eval is IBeam
                || eval is IBlockVolume || eval is IBlockFace || eval is IBlockEdge || eval is IBlockVertex;
        }

        static bool IsMeshControl(IEvaluation eval)
        {
            return eval is IAnalysisMeshEdgeControl || eval is IAnalysisMeshFaceControl || eval is IAnalysisMeshBeamSizeControl
                || eval is IAnalysisMeshBoundaryLayersControl || eval is IAnalysisMeshFaceStyleControl || eval is IAnalysisMeshMatchControl;
        }

        /// <summary>
        /// The entries of a selection that the meshing tools work on (mesh topology and mesh
        /// controls), in a new collection; deleted entries are left out.
        /// </summary>
        public static ICollection<IEvaluation> GetValidMeshSelection(ICollection<IEvaluation> selection)
        {
            if (selection == null)
                return new List<IEvaluation>();
            return selection.Where(eval => eval != null && !eval.IsDeleted && (IsMeshTopology(eval) || IsMeshControl(eval))).ToList();
        }

        public static ICollection<IEvaluation> GetGeometryFromSelection()
        {
            return GetGeometryFromSelection(ActiveSelection);
        }

        /// <summary>
        /// The mesh topology of a selection; a selected mesh control stands for its geometry.
        /// </summary>
        public static ICollection<IEvaluation> GetGeometryFromSelection(ICollection<IEvaluation> selection)
        {
            var geometry = new List<IEvaluation>();
            foreach (var eval in GetValidMeshSelection(selection))
            {
                IEnumerable<IEvaluation> items = IsMeshControl(eval) ? GetControlGeometry(eval) : new[] { eval };
                foreach (var item in items)
                {
                    if (!geometry.Contains(item))
                        geometry.Add(item);
                }
            }
            return geometry;
        }

        static IEnumerable<IEvaluation> GetControlGeometry(IEvaluation control)
        {
            var edgeControl = control as IAnalysisMeshEdgeControl;
            if (edgeControl != null)
                return edgeControl.Edges.Cast<IEvaluation>();
            var faceControl = control as IAnalysisMeshFaceControl;
            if (faceControl != null)
                return faceControl.Faces.Cast<IEvaluation>();
            var beamControl = control as IAnalysisMeshBeamSizeControl;
            if (beamControl != null)
                return beamControl.Beams.Cast<IEvaluation>();
            var layersControl = control as IAnalysisMeshBoundaryLayersControl;
            if (layersControl != null)
                return layersControl.Faces.Cast<IEvaluation>().Concat(layersControl.Edges.Cast<IEvaluation>());
            var styleControl = control as IAnalysisMeshFaceStyleControl;
            if (styleControl != null)
                return styleControl.Faces.Cast<IEvaluation>();
            var matchControl = control as IAnalysisMeshMatchControl;
            if (matchControl != null)
                return matchControl.Faces.Cast<IEvaluation>().Concat(matchControl.LowFaces.Cast<IEvaluation>());
            return Enumerable.Empty<IEvaluation>();
        }

        /// <summary>
        /// The geometry of the sizing controls in a selection (edge, face and beam size controls);
        /// empty when the selection holds none.
        /// </summary>
        public static ICollection<IEvaluation> ResolveControlSelectionForMeshSizingGroups(ICollection<IEvaluation> selection)
        {
            var resolved = new List<IEvaluation>();
            if (selection == null)
                return resolved;
            foreach (var eval in selection)
            {
                if (!(eval is IAnalysisMeshEdgeControl || eval is IAnalysisMeshFaceControl || eval is IAnalysisMeshBeamSizeControl))
                    continue;
                foreach (var item in GetControlGeometry(eval))
                {
                    if (!resolved.Contains(item))
                        resolved.Add(item);
                }
            }
            return resolved;
        }

        public static ICollection<INominalBody> GetBodiesFromSelection(IInteractionWindow window)
        {
            if (window == null || window.RootContext == null)
                return new List<INominalBody>();
            return GetGeometryFromSelection(window.RootContext.Selection).OfType<INominalBody>().ToList();
        }

        public static ICollection<INominalFace> GetFacesFromSelection()
        {
            return GetGeometryFromSelection().OfType<INominalFace>().ToList();
        }

        /// <summary>
        /// The beams of a selection; a selected sketch curve stands for the beam made from it.
        /// </summary>
        public static ICollection<IBeam> GetBeamsFromSelection(IEnumerable<IEvaluation> selection)
        {
            var beams = new List<IBeam>();
            if (selection == null)
                return beams;
            foreach (var eval in selection)
            {
                IBeam beam = eval as IBeam;
                if (beam == null && eval is ISketchCurve)
                    beam = GetBeamFromCurve((ISketchCurve)eval);
                if (beam == null && eval is IAnalysisMeshBeamSizeControl)
                {
                    beams.AddRange(((IAnalysisMeshBeamSizeControl)eval).Beams.Where(item => !beams.Contains(item)));
                    continue;
                }
                if (beam != null && !beams.Contains(beam))
                    beams.Add(beam);
            }
            return beams;
        }

        /// <summary>
        /// The beam that was made from a sketch curve, or null.
        /// </summary>
        public static IBeam GetBeamFromCurve(ISketchCurve curve)
        {
            if (curve == null)
                return null;
            var part = curve.GetParent<IPart>();
            if (part == null)
                return null;
            return part.GetChildren<IBeam>().FirstOrDefault(beam => beam.PathSource != null && beam.PathSource.IsDependentOn(curve));
        }

        /// <summary>
        /// Faces of the selection, with selected bodies exploded into their faces.
        /// </summary>
        public static ICollection<IEvaluation> HandleExplodeToFaces(ICollection<IEvaluation> selection)
        {
            var faces = new List<IEvaluation>();
            if (selection == null)
                return faces;
            foreach (var eval in selection)
            {
                var body = eval as INominalBody;
                IEnumerable<IEvaluation> items = body != null ? body.Faces.Cast<IEvaluation>() : new[] { eval };
                foreach (var item in items.OfType<INominalFace>())
                {
                    if (!faces.Contains(item))
                        faces.Add(item);
                }
            }
            return faces;
        }

        /// <summary>
        /// True when the selection is not empty and all its entries are of one type; selType is
        /// that type.
        /// </summary>
        public static bool HasValidTypes(ICollection<IEvaluation> selection, out Type selType)
        {
            selType = null;
            if (selection == null || !selection.Any())
                return false;
            foreach (var eval in selection)
            {
                var type = eval.GetType();
                if (selType == null)
                    selType = type;
                else if (selType != type)
                {
                    selType = null;
                    return false;
                }
            }
            return true;
        }

        static IEnumerable<T> GetControls<T>(IEvaluation eval) where T : class, IEvaluation
        {
            if (eval == null)
                return Enumerable.Empty<T>();
            var part = AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(eval)) ?? eval.GetParent<IPart>();
            if (part == null)
                return Enumerable.Empty<T>();
            return part.GetChildren<T>();
        }

        /// <summary>
        /// True when a size control (edge, face or beam sizing) holds the entry; a body counts
        /// when a face control holds one of its faces.
        /// </summary>
        public static bool IsSelectionOnSizeControl(IEvaluation eval)
        {
            if (eval is INominalEdge)
                return GetControls<IAnalysisMeshEdgeControl>(eval).Any(control => control.Edges.Contains((INominalEdge)eval));
            if (eval is INominalFace)
                return GetControls<IAnalysisMeshFaceControl>(eval).Any(control => control.Faces.Contains((INominalFace)eval));
            if (eval is INominalBody)
                return GetControls<IAnalysisMeshFaceControl>(eval).Any(control => control.Faces.Any(face => face.Parent == eval));
            if (eval is IBeam)
                return GetControls<IAnalysisMeshBeamSizeControl>(eval).Any(control => control.Beams.Contains((IBeam)eval));
            return false;
        }

        public static bool IsSelectionOnBoundaryLayersControl(IEvaluation eval)
        {
            return GetControls<IAnalysisMeshBoundaryLayersControl>(eval)
                .Any(control => control.Faces.Contains(eval as INominalFace) || control.Edges.Contains(eval as INominalEdge));
        }

        public static bool IsSelectionOnMapMeshControl(IEvaluation eval)
        {
            var face = eval as INominalFace;
            return face != null && GetControls<IAnalysisMeshFaceStyleControl>(eval).Any(control => control.Faces.Contains(face));
        }

        public static bool IsSelectionOnMatchControl(IEvaluation eval)
        {
            var face = eval as INominalFace;
            return face != null && GetControls<IAnalysisMeshMatchControl>(eval).Any(control => control.Faces.Contains(face) || control.LowFaces.Contains(face));
        }
    }
}
