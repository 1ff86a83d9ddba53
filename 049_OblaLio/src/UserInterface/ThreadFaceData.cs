/*
 * Turns the per-face thread overlay from BodyDisplay into values that pair each face and its
 * surface with the UV box of the threaded region, the UV box of the whole trimmed face, and an
 * optional evaluation for visibility checks. TryGetThreadOverlay returns false with a null
 * collection when BodyDisplay reports no overlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SessionCore;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal struct ThreadFaceData
    {
        public readonly IFace Face;
        public readonly ISurface Surface;
        public readonly BoxUV ThreadedBoxUV;
        public readonly BoxUV FaceBoxUV;
        public readonly IEvaluation EvalForVisibilityCheck;

        public ThreadFaceData(IFace face, BoxUV threadedBoxUV, BoxUV faceBoxUV, IEvaluation evalForVisibilityCheck)
        {
            this.Face = face;
            // The surface is read once here, so the value keeps the surface the face had at
            // construction.
            this.Surface = face.Surface;
            this.ThreadedBoxUV = threadedBoxUV;
            this.FaceBoxUV = faceBoxUV;
            this.EvalForVisibilityCheck = evalForVisibilityCheck;
        }

        public static bool TryGetThreadOverlay(IDesignBody bodyOcc, bool checkVisibility, out ICollection<ThreadFaceData> threadPerfaceMaterial)
        {
            if (!BodyDisplay.TryGetThreadOverlay(bodyOcc, checkVisibility, out var threadPerfaceInfo, wantEvalsForVisibilityCheck: true, out var visibilityEvalForStoredMaterialIndex))
            {
                threadPerfaceMaterial = null;
                return false;
            }

            threadPerfaceMaterial = new List<ThreadFaceData>(threadPerfaceInfo.Count);
            // Evaluations are matched to faces by position; a null list counts as empty, so faces
            // past its end get null, for example three faces with two evaluations leave the third
            // without one.
            var visibilityEvalsCount = visibilityEvalForStoredMaterialIndex == null ? 0 : visibilityEvalForStoredMaterialIndex.Count;
            var index = 0;
            foreach (var item in threadPerfaceInfo)
            {
                var visibilityEval = index < visibilityEvalsCount ? visibilityEvalForStoredMaterialIndex[index] : null;
                // The cast requires every overlay face to be an ITrimmedSurface, or it throws
                // InvalidCastException.
                var faceData = new ThreadFaceData(item.Face, item.BoxUV, ((ITrimmedSurface)item.Face).BoxUV, visibilityEval);
                threadPerfaceMaterial.Add(faceData);
                index++;
            }

            return true;
        }
    }
}
