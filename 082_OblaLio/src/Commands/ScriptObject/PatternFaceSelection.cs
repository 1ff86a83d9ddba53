using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The same faces picked on every member of a pattern, as a smart variable object: the pattern
    /// and the indexes of the faces within a member (the V23 script writer records such a pick
    /// through it).
    /// </summary>
    public class PatternFaceSelection : ISmartVariableObject
    {
        ISmartVariableObject master;

        public PatternFaceSelection(IPattern pattern, ICollection<int> faceIndexes, ICollection<IEvaluation> evaluations)
        {
            Pattern = pattern;
            FaceIndexes = faceIndexes;
            Evaluations = evaluations;
        }

        public IPattern Pattern { get; }

        public ICollection<int> FaceIndexes { get; }

        public ICollection<IEvaluation> Evaluations { get; }

        public ISelectionPoint SelectionPoint => null;

        public ISmartVariableObject Master
        {
            get
            {
                if (master == null)
                {
                    var masters = Evaluations.Select(e => Occurrence.GetMaster(e)).ToList();
                    master = masters.SequenceEqual(Evaluations) ? this : new PatternFaceSelection(Occurrence.GetMaster(Pattern), FaceIndexes, masters);
                }
                return master;
            }
        }
    }
}
