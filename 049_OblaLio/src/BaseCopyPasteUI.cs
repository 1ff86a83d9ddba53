/*
 * Two static helpers for copy and paste: one turns a face reference into an attachment frame, and
 * the other holds clipboard state shared between calls, namely the last selection, the last window
 * id, the last normalization matrix and a repeat count.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
namespace OblaLio {
        public static class BaseClipboardWrapperHelper {
                /// <summary>
                /// Returns null unless the reference is a face that yields a normal line. With a
                /// body hint, the normal is taken toward the center of the body's bounding box and
                /// keeps its direction. Without a hint, the face's default normal line is used and
                /// its direction is reversed.
                /// </summary>
                public static IFrame GetAttachmentPoint(ISolidBody bodyHint, IEvaluation attachmentReference) {
			INominalFace face = attachmentReference as INominalFace;
			if (face != null) {
				if (bodyHint != null) {
				        //Find off center parts of the face.
				        Box box = bodyHint.GetBoundingBox(Matrix.Identity);
					var line = FaceGeometry.NormalLine(face.ModelerFace, box.Center);
					if (line == null) {
						return null;
					}
					return new Frame(line.Origin, line.Direction);
				}
				else {
                                        var line = FaceGeometry.NormalLine(face.ModelerFace);
                                        if (line == null) {
                                                return null;
                                        }
                                        return new Frame(line.Origin, -line.Direction);
				}
			}
			return null;
		}
	}
        public static class BaseClipboardHelper {
                public static bool LastSelectionContains(IEvaluation eval) {
                        return lastSelection.Contains(eval);
                }
                public static int Repeat {
                        get {
                                return repeat;
                        }
                        set {
                                // Values below 1 are stored as 1, so setting 0 or -5 gives 1. The
                                // backing field starts at 0, so the getter returns 0 until a value
                                // is first set.
                                repeat = value < 1 ? 1 : value;
                        }
                }
                public static WeakList<IEvaluation> lastSelection = new WeakList<IEvaluation>();
                public static int LastWindowId = -1;
                public static Matrix LastNormalizationMatrix = Matrix.Identity;
                private static int repeat = 0;
        }
}
