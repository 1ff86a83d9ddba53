/*
 * Pairs a document's update state with the pen stroke definition's global update state, so a
 * change in either one makes two values unequal. Create reads both states at call time, and a null
 * document gives Empty instead. Equality, hashing and ToString all use the same two fields.
 */
namespace OblaLio.Sketch
{
    public struct PenStrokeDocumentUpdateState : System.IEquatable<PenStrokeDocumentUpdateState>
    {
        private readonly ObjectId docUpdateState;
        private readonly DefinitionGlobalUpdateState penStrokeGlobalUpdateState;

        private PenStrokeDocumentUpdateState(ObjectId docUpdateState,
          DefinitionGlobalUpdateState penStrokeGlobalUpdateState)
        {
            this.docUpdateState = docUpdateState;
            this.penStrokeGlobalUpdateState = penStrokeGlobalUpdateState;
        }

        /// <summary>
        /// Both fields take their default values, and Create returns this same value for a null
        /// document, so all such results compare equal.
        /// </summary>
        public static PenStrokeDocumentUpdateState Empty => new PenStrokeDocumentUpdateState();

        private bool IsEmpty => docUpdateState.IsEmpty && penStrokeGlobalUpdateState.IsEmpty;

        public static PenStrokeDocumentUpdateState Create(IDocument doc)
        {
            if (doc == null)
                return Empty;
            // The global pen stroke state is read when this is called, not when the value is
            // compared later.
            return new PenStrokeDocumentUpdateState(doc.UpdateState, PenStrokeDef.GlobalUpdateState);
        }

        public bool Equals(PenStrokeDocumentUpdateState other)
        {
            return this.docUpdateState == other.docUpdateState
                && this.penStrokeGlobalUpdateState == other.penStrokeGlobalUpdateState;
        }

        public override bool Equals(object obj)
        {
            return obj is PenStrokeDocumentUpdateState && Equals((PenStrokeDocumentUpdateState)obj);
        }

        /// <summary>
        /// Combines the same two fields that Equals compares, so equal values always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.docUpdateState.GetHashCode()
               ^ this.penStrokeGlobalUpdateState.GetHashCode();
        }

        public override string ToString()
        {
            // IsEmpty needs both parts to be empty; if only one part is empty, the full text is
            // printed.
            if (IsEmpty)
                return "Empty";
            return $"docState={docUpdateState.ToString()}, penStrokeState={penStrokeGlobalUpdateState.ToString()}";
        }

        public static bool operator ==(PenStrokeDocumentUpdateState first, PenStrokeDocumentUpdateState second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(PenStrokeDocumentUpdateState first, PenStrokeDocumentUpdateState second)
        {
            return !first.Equals(second);
        }
    }
}
