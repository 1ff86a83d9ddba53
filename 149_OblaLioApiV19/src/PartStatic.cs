/*
 * Creates parts in a document: an ordinary base part, or a beam-profile part built from a planar
 * profile. Both methods check their arguments before entering Result. Both then run under write
 * access, so Execute throws unless a write block is active.
 */
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using System;
using System.ComponentModel;
using System.IO.Packaging;
using System.Linq;
using Modeler = OblaLio.Modeler;
using Server = OblaLio.Api.V19;

namespace OblaLio.Api.V19
{
  internal class PartStatic : RemoteStatic
  {
    public Part Create(Document doc, string name)
    {
      Argument.ObjectIsNotNull("doc", doc);
      Argument.StringIsNotEmpty("name", name);
      // The name is checked by StringIsNotEmpty and StringIsNotTrimmable before any lock is taken.
      Argument.StringIsNotTrimmable("name", name);
      return RemoteObject.Result<Part>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Part.Wrap(OblaLio.Part.Create(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc))), name, OblaLio.PartType.Base)));
    }


    public Part CreateBeamProfile(Document doc, string name, OblaLio.Api.V19.Geometry.Profile profile)
    {
      Argument.ObjectIsNotNull("doc", doc);
      Argument.StringIsNotEmpty("name", name);
      Argument.StringIsNotTrimmable("name", name);
      Argument.ObjectIsNotNull("profile", profile);
      
      return RemoteObject.Result<Part>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        var plane = OblaLio.Api.V19.Geometry.Plane.Unwrap("profile.Plane", profile.Plane);
        var boundary = OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("profile.Boundary", profile.Boundary);
        // The section body built from the profile's plane and boundary is disposed when the block
        // ends. It must have exactly one face, so a profile with no closed area or with several is
        // rejected.
        using (var body = OblaLio.Api.V19.Modeler.BodyStatic.CreateSection(plane, boundary, false, true, true, null))
        {
          if (body == null)
            throw new ArgumentException("Invalid profile");
          if (body.Faces.Count != 1)
            throw new ArgumentException("Profile must have only one closed area");

          var design = Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)));
          var master = design.RootPart;
          var beamDesign = OblaLio.Part.Create(design, name, OblaLio.PartType.BeamProfile);
          // The new beam part is placed as a component under the root part. beamDesign is then
          // replaced by that component's source occurrence, which is the one the profile is
          // created in.
          beamDesign = OblaLio.Component.Create(master, OblaLio.Occurrence.GetMaster<OblaLio.IPart>(beamDesign)).SourceOccurrence;

          var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
          // Extracting the profile needs the active window's design context, so an active
          // interaction window is required.
          if (window == null)
            throw new InvalidOperationException("There must be an active window");
          OblaLio.Geometry.IFrame frame;
          var beamDesignBody = OblaLio.Commands.ExtractBeamFromSolidCommand.CreateProfile(window.GetActiveContext<OblaLio.UserInterface.IDesignContext>(), beamDesign, body, out frame);
          if (beamDesignBody == null)
            throw new InvalidOperationException("An error occurred while creating the beam profile.");
          // The returned part is the master of the created profile body.
          return Server.Part.Wrap(OblaLio.Occurrence.GetMaster<OblaLio.IPart>(beamDesignBody));
        }
      });
    }
  }
}
