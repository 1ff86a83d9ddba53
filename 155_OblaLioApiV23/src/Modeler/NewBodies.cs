using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <private/>
    internal static class NewBodies
    {
        #region Implementation

        /// <summary>
        /// Static and shared by every caller, so bodies from all operations collect here until
        /// DeleteUnusedBodies runs.
        /// </summary>
        private static readonly List<ISolidBody> newBodies = new List<ISolidBody>();
        // This class is used in case of an exception to make sure new bodies don't stay
        // as zombies in the system....

        public static void Add(ISolidBody body)
        {
            newBodies.Add(body);
        }

        public static void AddRange(IEnumerable<ISolidBody> bodies)
        {
            newBodies.AddRange(bodies);
        }

        /// <summary>
        /// Throws away any unused newly-created bodies - call after a body parameter change and after
        /// a body operation.
        /// </summary>
        public static void DeleteUnusedBodies()
        {
            if (newBodies.Count == 0)
                return;
            foreach (ISolidBody body in newBodies)
            {
                if (body == null)
                    continue;
                if (body.IsDeleted)
                    continue;
                // A body that has a nominal body is in use and is kept; only orphaned, undeleted
                // bodies are disposed.
                if ((NominalBodyHelper.GetNominalBody(body) != null))
                    continue;
                body.Dispose();
            }
            // Cleared even for bodies that were skipped, so each body is checked only once.
            newBodies.Clear();
        }

        #endregion
    }
}
