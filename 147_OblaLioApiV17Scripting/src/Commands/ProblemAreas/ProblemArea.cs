using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio.Api.V17.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Encapsulates elements of a problem in an associated problem area
    /// </summary>
    public class ProblemArea
    {
        /// <summary>
        /// Whether the problem area has been excluded.
        /// </summary>
        public bool Excluded { get; set; }
        /// <summary>
        /// Whether the problem area is still alive. This will not be the case if any of its objects has been deleted.
        /// </summary>
        public bool Alive
        {
            // All is true for an empty list, so a problem area with no doc objects counts as
            // alive.
            get { return DocObjects.All(o => !o.IsDeleted); }
            // Alive is computed from the objects, so assigning it has no effect.
            private set { }
        }
        /// <summary>
        /// Whether the problem area has been fixed.
        /// </summary>
        public bool Fixed { get; set; }

        private readonly IList<IDocObject> _docObjects;
        /// <summary>
        /// The IDocObjects that comprise the problem area
        /// </summary>
        public IList<IDocObject> DocObjects
        {
            get { return this._docObjects; }
        }

        /// <summary>
        /// Creates a new instance of a problem area and populates the associated doc objects.
        /// </summary>
        public ProblemArea(IList<IDocObject> objects)
        {
            // The list is kept by reference, so later changes by the caller show up in DocObjects.
            this._docObjects = objects;
            this.Fixed = false;
        }
    }
}
