/*
 * Creates datum points for the public API. The Part overload checks its arguments and then, with
 * Write access, creates and wraps the point. The IPart overload maps the point into master
 * coordinates, creates it in the master part and returns the occurrence in that part.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
    internal class DatumPointStatic : RemoteStatic
    {
        /// <returns>
        /// A new datum point.
        /// </returns>
        public DatumPoint Create(Part parent, string name, Point point)
        {
            // These checks run before Result, so bad arguments fail before any write access is
            // requested.
            Argument.ObjectIsNotNull("parent", parent);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            Argument.ObjectIsNotNull("point", point);
            return Result(Access.Write,UseThread.Any, () =>
            {
                var unwrappedParent = Part.Unwrap("parent", parent);
                // The new point goes on the default layer of the presentation that belongs to the
                // parent's context.
                var defaultLayer = Presentation.GetPresentation(unwrappedParent.Context).DefaultLayer;
                var unwrappedPoint = Geometry.Point.Unwrap("point", point);
                return DatumPoint.Wrap(OblaLio.DatumPoint.CreateComplete(
                    unwrappedParent, // target
                    unwrappedPoint, // coords
                    null, // determinants
                    null, // pin ref. info
                    defaultLayer, // default layer
                    name, // name
                    true)); // defaultVisibility
            });
        }

        /// <summary outputtargets="lib" />
        public IDatumPoint Create(IPart parent, string name, Point point)
        {
            Argument.ObjectIsNotNull("parent", parent);
            // The point is converted with TransformToMaster, because the master part works in
            // master coordinates. The name is checked by the called overload.
            return Create(parent.Master, name, parent.TransformToMaster*point).GetOccurrence(parent);
        }
    }
}
