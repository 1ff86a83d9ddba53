// Stand-in for the electronics layout database library's IOComponentProperty: the property of an IO (or other)
// component: its solder balls and ports.
namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class IOComponentProperty : ComponentProperty
    {
        private SolderBallProperty solderBall = new SolderBallProperty();
        private PortProperty port = new PortProperty();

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
            var copy = (IOComponentProperty)base.Clone();
            copy.solderBall = solderBall.Clone();
            copy.port = port.Clone();
            return copy;
        }
    }
}
