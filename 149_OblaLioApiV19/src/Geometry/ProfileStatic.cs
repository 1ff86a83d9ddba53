using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V19.Geometry
{
    internal class ProfileStatic : RemoteStatic
    {
        private static ProfileStatic instance;
        public static ProfileStatic Instance
        {
            get
            {
                // Created lazily on first use and kept for all later calls.
                return instance ?? (instance = SingleCall.Create<ProfileStatic>());
            }
        }
        /// <summary>
        /// Gets the bounding box for the profile.
        /// </summary>
        /// <param name="profile">The profile to get box for</param>
        /// <param name="trans">Additional transform to apply</param>
        /// <param name="tight">Whether an expensive calculation should be performed to get the tightest possible bounding box.</param>
        public Box GetBoundingBox(Profile profile, Matrix trans, bool tight)
        {
            Argument.ObjectIsNotNull("profile", profile);
            Argument.ObjectIsNotNull("trans", trans);
            // Runs as a read-only access on any thread, with the unwrapped internal geometry.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                // Starts from an empty box and adds each boundary curve's box, so the result
                // covers the whole boundary under the given transform.
                OblaLio.Geometry.Box box = default(OblaLio.Geometry.Box);
                var matrix = Matrix.Unwrap("trans", trans);
                foreach (OblaLio.Geometry.ITrimmedCurve item in TrimmedCurve.Unwrap("boundary", profile.Boundary))
                {
                    box += BoundedHelper.GetBoundingBox(item, matrix, tight);
                }
                return Box.Wrap(box);
            });
        }
    }
}
