/*
 * Creates parts in a document. Create checks the document and the name, then makes a standard part
 * in the document's design under a write call. CreateBeamProfile checks its arguments and builds a
 * section body from the profile's plane and boundary, which must form exactly one face. It then
 * creates a beam-profile part placed as a component under the root part, requires an active
 * window, extracts the profile part from the body and returns the wrapped master.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio;

namespace OblaLio.Api.V23
{
    internal class PartStatic : RemoteStatic
    {
        public Part CreateBeamProfile(Document doc, string name, Geometry.Profile profile)
        {
            // All argument checks run before RemoteObject.Result is called, so invalid input fails
            // before any write begins.
            Argument.ObjectIsNotNull("doc", doc);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            Argument.ObjectIsNotNull("profile", profile);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                // The argument names passed here, such as "profile.Plane", are the ones an unwrap
                // failure reports.
                SC.Geometry.IPlane plane = Geometry.Plane.Unwrap("profile.Plane", profile.Plane);
                IList<SC.Geometry.ITrimmedCurve> boundary = Geometry.TrimmedCurve.Unwrap("profile.Boundary", profile.Boundary);

                // The using block disposes of the temporary section body on every path, including
                // the throws below.
                using (SC.Modeler.ISolidBody body = Modeler.BodyStatic.CreateSection(plane, boundary, false, true, true, null))
                {
                    if (body == null)
                        throw new ArgumentException("Invalid profile");
                    // Exactly one face is required, so a boundary that encloses no area, or
                    // several separate areas, is rejected.
                    if (body.Faces.Count != 1)
                        throw new ArgumentException("Profile must have only one closed area");

                    IDesign design = Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)));
                    SC.IPart rootPart = design.RootPart;
                    SC.IPart part = SC.Part.Create(design, name, SC.PartType.BeamProfile);
                    // The part's master is placed as a component under the root part, and part is
                    // then replaced by that component's source occurrence, which is what the
                    // extraction receives.
                    part = SC.Component.Create(rootPart, Occurrence.GetMaster<SC.IPart>(part), default(ObjectId?)).SourceOccurrence;

                    SC.UserInterface.IInteractionWindow window = SC.UserInterface.InteractionWindow.ActiveWindow;
                    // This check runs after the part and its component are already created, so a
                    // missing window throws only once they exist.
                    if (window == null)
                        throw new InvalidOperationException("There must be an active window");

                    SC.Geometry.IFrame frame;
                    SC.IPart profilePart = SC.Commands.ExtractBeamFromSolidCommand.CreateProfile(window.GetActiveContext<SC.UserInterface.IDesignContext>(), part, body, out frame);
                    if (profilePart == null)
                        throw new InvalidOperationException("An error occurred while creating the beam profile.");

                    // The extracted part is mapped back to its master before wrapping, so the
                    // caller gets the master part rather than an occurrence.
                    return Part.Wrap(Occurrence.GetMaster<SC.IPart>(profilePart));
                }
            });
        }

        public Part Create(Document doc, string name)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                // A standard part is created in the document's design; unlike CreateBeamProfile,
                // no component is added.
                return Part.Wrap(SC.Part.Create(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc))), name, SC.PartType.Standard));
            });
        }
    }
}
