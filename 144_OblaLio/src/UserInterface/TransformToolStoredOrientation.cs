using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The move tool's orientation choice for a window and the orientation stored for it: the
    /// handle frame's axes when the store-orientation command ran, with the selection they were
    /// stored from.
    /// </summary>
    public class TransformToolStoredOrientation
    {
        private Matrix orientation;
        private ICollection<IEvaluation> storedSelection = new List<IEvaluation>();

        public TransformToolUseOrientation UseOrientation { get; set; }

        /// <summary>
        /// Stores the orientation (the transform to the handle frame) and the selection it was
        /// taken from.
        /// </summary>
        public void SetOrientation(Matrix orientation, ICollection<IEvaluation> selection)
        {
            this.orientation = orientation;
            storedSelection = selection == null ? new List<IEvaluation>() : selection.ToList();
        }

        /// <summary>
        /// The stored orientation when the stored one is in use and one was stored; otherwise null
        /// (the tool orients its handles itself). The selection is the one the tool moves.
        /// </summary>
        public Matrix GetOrientation(ICollection<IEvaluation> selection)
        {
            if (UseOrientation != TransformToolUseOrientation.Stored)
            {
                return null;
            }
            return orientation;
        }

        /// <summary>
        /// The selection the stored orientation was taken from.
        /// </summary>
        public ICollection<IEvaluation> StoredSelection
        {
            get { return storedSelection; }
        }
    }
}
