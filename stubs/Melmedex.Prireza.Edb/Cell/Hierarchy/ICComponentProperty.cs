// Stand-in for the electronics layout database library's ICComponentProperty: the property of an IC component: its
// die, solder balls and ports.
namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class ICComponentProperty : ComponentProperty
    {
        private DieProperty die = new DieProperty();
        private SolderBallProperty solderBall = new SolderBallProperty();
        private PortProperty port = new PortProperty();

        public IDiePropertyReadOnly GetDieProperty()
        {
            return die.Clone();
        }

        public bool SetDieProperty(DieProperty property)
        {
            die = property.Clone();
            return true;
        }

        public ISolderBallPropertyReadOnly GetSolderBallProperty()
        {
            return solderBall.Clone();
        }

        public bool SetSolderBallProperty(SolderBallProperty property)
        {
            solderBall = property.Clone();
            return true;
        }

        public IPortPropertyReadOnly GetPortProperty()
        {
            return port.Clone();
        }

        public bool SetPortProperty(PortProperty property)
        {
            port = property.Clone();
            return true;
        }

        public override ComponentProperty Clone()
        {
            var copy = (ICComponentProperty)base.Clone();
            copy.die = die.Clone();
            copy.solderBall = solderBall.Clone();
            copy.port = port.Clone();
            return copy;
        }
    }
}
