// Stand-in for the electronics layout database library's RLCComponentProperty: the property of a resistor,
// inductor or capacitor component: its model.
namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class RLCComponentProperty : ComponentProperty
    {
        private ComponentModel model = new PinPairModel();

        /// <summary>
        /// A copy of the property's model; a change to it is the property's once given to SetModel.
        /// </summary>
        public ComponentModel GetModel()
        {
            return model.Clone();
        }

        public bool SetModel(ComponentModel newModel)
        {
            if (newModel == null)
            {
                return false;
            }
            model = newModel.Clone();
            return true;
        }

        public override ComponentProperty Clone()
        {
            var copy = (RLCComponentProperty)base.Clone();
            copy.model = model.Clone();
            return copy;
        }
    }
}
