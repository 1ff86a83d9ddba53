/*
 * Builds design curves under a part, datum, drawing sheet or block. The master overload runs under
 * write access, takes the layer from the parent presentation's default and the color from the
 * active window's creation color, and puts the curve in the container that GetSketchCurveContainer
 * picks. The occurrence overload works through the master overload in master space.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Drawing;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.Api.V19.Geometry;

#endregion

namespace OblaLio.Api.V19
{
	internal class DesignCurveStatic : RemoteStatic
	{
		public DesignCurve Create(IDesignCurveParentMaster parent, ITrimmedCurve shape, bool? defaultVisibility)
		{
			Argument.ObjectIsNotNull("parent", parent);
			Argument.ObjectIsNotNull("shape", shape);

			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
			{
				var parentSubject = DocObject.Unwrap("parent", (DocObject)parent);
				var layer = Presentation.GetPresentation(parentSubject.Context).DefaultLayer;

				var subjectCurve = TrimmedCurve.Unwrap("shape", shape);
				// An edge shape is replaced by a plain trimmed-curve copy before the sketch curve
				// is built from it.
				if (subjectCurve is OblaLio.Modeler.IEdge)//Convert edge to TrimmedCurve if the curve is an IEdge
					subjectCurve = OblaLio.Geometry.TrimmedCurve.Copy(subjectCurve);

				var color = ((IHasPresentation)InteractionWindow.ActiveWindow.RootContext).CreationColor;

				return DesignCurve.Wrap(OblaLio.Sketch.SketchCurve.CreateComplete(
					new SketchCurveCreationInfo(GetSketchCurveContainer(parentSubject), layer, color, defaultVisibility), subjectCurve));
			});
		}

		public IDesignCurve Create(IDesignCurveParent parent, ITrimmedCurve shape, bool? defaultVisibility)
		{
			Argument.ObjectIsNotNull("parent", parent);
			// The shape is moved into the master's space with TransformToMaster. The curve is then
			// built in the master, and the occurrence that matches parent is returned.
			return Create(parent.Master, TrimmedCurveHelper.TransformTrimmedCurve(shape, parent.TransformToMaster), defaultVisibility).GetOccurrence(parent);
		}

		public static ISketchCurveContainer GetSketchCurveContainer(OblaLio.IEvaluation parent)
		{
			var part = parent as OblaLio.IPart;
			if (part != null)
				return part.DemandSketch(null, SketchCurveContainerType.Primary);

			// A datum reuses its existing sketch or gets a new one on the datum plane. Sheets and
			// blocks are containers themselves, and any other parent gives null.
			var datum = parent as Datum;
			if (datum != null)
				return SketchHelper.GetSketch(datum) ?? OblaLio.Sketch.Sketch.Create(datum, datum.Plane);

			var sheet = parent as OblaLio.Drawing.DrawingSheet;
			if (sheet != null)
				return sheet;

			var block = parent as Block;
			if (block != null)
				return block;

			return null;
		}
	}
}
