using System.Collections.Generic;

namespace OblaLio.Api.V9.Modeler
{
    /// <summary>
    /// Tracks the solid bodies the API creates (lofts, thickened or offset surfaces...) until the
    /// command that made them ends.
    /// </summary>
    internal static class NewBodies
    {
        static readonly List<OblaLio.Modeler.ISolidBody> newBodies = new List<OblaLio.Modeler.ISolidBody>();

        /// <summary>
        /// The list is static, so it collects bodies from every caller until DeleteUnusedBodies
        /// clears it.
        /// </summary>
        public static void Add(OblaLio.Modeler.ISolidBody body)
        {
            newBodies.Add(body);
        }

        /// <summary>
        /// At the end of a command a new body belongs to a design body. One that no design body
        /// holds is disposed of; a deleted one is left alone. The list is cleared afterwards.
        /// </summary>
        public static void DeleteUnusedBodies()
        {
            if (newBodies.Count == 0)
                return;

            foreach (OblaLio.Modeler.ISolidBody body in newBodies)
            {
                if (body == null || body.IsDeleted)
                    continue;
                if (OblaLio.NominalBody.GetNominalBody(body) != null)
                    continue;
                body.Dispose();
            }
            newBodies.Clear();
        }
    }
}
