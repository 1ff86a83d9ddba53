/*
 * Tree node that holds an evaluation as its subject, readable by callers and derived classes; it
 * sets no text or image.
 */
using ApolloAdapter;
using DevComponents.AdvTree;

namespace OblaLio
{
    internal class SrBodyNode : Node
    {
        protected readonly IEvaluation subject;


        public SrBodyNode(IEvaluation subject)
        {
            this.subject = subject;
        }

        public IEvaluation Subject
        {
            get { return this.subject; }
        }
    }
}
