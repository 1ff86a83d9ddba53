/*
 * Creates a beam from a beam-profile part and a design curve. Both arguments are null-checked
 * first, then the whole build runs under Write access and wraps the first beam created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V19 {

  internal class BeamStatic : RemoteStatic {
    public new Beam Create(Part profilePart, DesignCurve desCurve) {
      Argument.ObjectIsNotNull("profilePart", profilePart);
      Argument.ObjectIsNotNull("desCurve", desCurve);

      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
        var wrappedPart = Part.Unwrap("profilePart", profilePart);

        // Rejects any part whose type is not BeamProfile before any geometry is derived.
        if (wrappedPart.Type != OblaLio.PartType.BeamProfile)
          throw new ArgumentException("The profile part is not a beam profile type.");

        CurveOfSegment curveOfSegment;
        IDerivedPointGeometry pointGeometry;
        OblaLio.Drawing.IDrawingView drawingView;
        if (!OblaLio.Commands.BeamHelper.TryGetPointGeometryOrCurveOfSegmentFromEvaluation(DesignCurve.Unwrap("desCurve", desCurve), out curveOfSegment, out pointGeometry, out drawingView))
          throw new InvalidOperationException("Could not get derived geometry from curve.");

        // The beams are built in the design context of the currently active window, not one taken
        // from the part.
        var activeDesignContext = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>();

        var curves = new List<OblaLio.Sketch.ISketchCurve>();
        // FirstOrDefault gives null when CreateBeams produces no beam.
        return Beam.Wrap(OblaLio.Commands.CreateBeamsCommand.CreateBeams(activeDesignContext, wrappedPart, ListHelper.List((IDerivedTrimmedCurveGeometry)curveOfSegment), curves).FirstOrDefault());
      });
    }
  }
}
