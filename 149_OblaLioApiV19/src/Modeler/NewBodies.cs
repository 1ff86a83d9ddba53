using System.Collections.Generic;

namespace OblaLio.Api.V19.Modeler
{
    /// <summary>
    /// Used to track the solid bodies created in response of a go()
    /// </summary>
    internal static class NewBodies
    {
        /// <summary>
        /// Add a new solid body
        /// </summary>
        /// <param name="body"></param>
        public static void Add(OblaLio.Modeler.ISolidBody body)
        {
            // The list is static, so it collects bodies from every caller until DeleteUnusedBodies
            // clears it.
            newBodies.Add(body);
        }

        /// <summary>
        /// Add a collection of new solid bodies
        /// </summary>
        /// <param name="bodies"></param>
        public static void AddRange(IEnumerable<OblaLio.Modeler.ISolidBody> bodies)
        {
            newBodies.AddRange(bodies);
        }

        /// <summary>
        /// When we create new bodies for things like thicken or offset surface, we want to be 
        /// able to track those. But, at the end of the go(), should their place is in the _nominals.
        /// If one of these new _bodies is not referenced by a nominal, it will be disposed of.
        /// </summary>
        public static void DeleteUnusedBodies()
        {
            if (newBodies.Count == 0)
                return;

            // A body is kept if it is already deleted or if a nominal body refers to it. Every
            // other body is disposed.
            foreach (OblaLio.Modeler.ISolidBody body in newBodies)
            {
                if (body == null || body.IsDeleted)
                    continue;
                if (NominalBodyHelper.GetNominalBody(body) != null)
                    continue;
                body.Dispose();
            }
            // The list is cleared afterwards, so each body is considered only once. Kept bodies
            // are no longer tracked here.
            newBodies.Clear();
        }

        static readonly List<OblaLio.Modeler.ISolidBody> newBodies = new List<OblaLio.Modeler.ISolidBody>();
    }
}
