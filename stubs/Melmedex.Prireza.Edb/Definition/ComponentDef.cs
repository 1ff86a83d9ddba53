// Stand-in for the electronics layout database library's ComponentDef: the definition (part) of components, its name
// and its pins.
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Prireza.Edb.Definition
{
    public class ComponentDef
    {
        internal static readonly ComponentDef Null = new ComponentDef(null, new List<ComponentDefPin>());

        private readonly string name;
        private List<ComponentDefPin> pins;

        internal ComponentDef(string name, List<ComponentDefPin> pins)
        {
            this.name = name;
            this.pins = pins;
        }

        public IEnumerable<ComponentDefPin> ComponentDefPins => pins.ToList();

        internal List<NPortComponentModel> Models { get; } = new List<NPortComponentModel>();

        /// <summary>
        /// Adds the model to the definition; false when it holds a model of that name already.
        /// </summary>
        public bool AddComponentModel(NPortComponentModel model)
        {
            if (IsNull() || model == null || model.IsNull() || Models.Any(m => m.GetName() == model.GetName()))
            {
                return false;
            }
            Models.Add(model);
            return true;
        }

        /// <summary>
        /// Puts the definition's pins in the given order; false unless the given pins are exactly the definition's.
        /// </summary>
        public bool ReorderPins(IList<ComponentDefPin> order)
        {
            if (IsNull() || order.Count != pins.Count || order.Except(pins).Any())
            {
                return false;
            }
            pins = order.ToList();
            return true;
        }

        public bool IsNull()
        {
            return name == null;
        }

        public string GetName()
        {
            return name ?? "";
        }
    }
}
