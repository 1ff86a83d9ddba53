/*
 * Pairs a solution type with its display text; ToString returns that text, so controls that show
 * items through ToString display the label.
 */
namespace OblaLio 
{
    internal class PhysicsDropDownItem
    {
        public string Label { get; private set; }

        public SrSolutionType SolutionType { get; private set; }

        public PhysicsDropDownItem(SrSolutionType solutionType, string label)
        {
            SolutionType = solutionType;
            Label = label;
        }

        public override string ToString()
        {
            return Label;
        }
    }
}
