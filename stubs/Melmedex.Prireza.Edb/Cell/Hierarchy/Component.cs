// Stand-in for the electronics layout database library's Component: a placed component of a layout (its reference
// designator, definition, type and property, and its pins as members), with what was set on it.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class Component : Group
    {
        internal static readonly Component Null = new Component(null, "", null);

        private readonly ComponentDef definition;
        private readonly Dictionary<(ProductId, int), string> productProperties = new Dictionary<(ProductId, int), string>();
        private ComponentType type = ComponentType.Other;
        private ComponentProperty property = new ComponentProperty();
        private bool solveIndependent;

        internal Component(Layout layout, string refDes, ComponentDef definition)
            : base(layout, refDes)
        {
            this.definition = definition;
        }

        public static Component FindByName(Layout layout, string refDes)
        {
            return layout.Groups.OfType<Component>().FirstOrDefault(c => c.GetName() == refDes) ?? Null;
        }

        public ComponentDef GetComponentDef()
        {
            return definition ?? ComponentDef.Null;
        }

        public ComponentType GetComponentType()
        {
            return type;
        }

        public bool SetComponentType(ComponentType newType)
        {
            type = newType;
            return true;
        }

        /// <summary>
        /// A copy of the component's property; a change to it is the component's once given to SetComponentProperty.
        /// </summary>
        public ComponentProperty GetComponentProperty()
        {
            return property.Clone();
        }

        public bool SetComponentProperty(ComponentProperty newProperty)
        {
            property = newProperty.Clone();
            return true;
        }

        public int GetNumberOfPins()
        {
            return LayoutObjs.OfType<PadstackInstance>().Count(p => p.IsLayoutPin());
        }

        /// <summary>
        /// The layer the component is placed on: the top layer of its first pin; a null layer when it has no pin.
        /// </summary>
        /// <summary>
        /// The component's placement: the identity, as the stand-in keeps pins at their layout positions.
        /// </summary>
        public Transform GetTransform()
        {
            return new Transform();
        }

        public ILayerReadOnly GetPlacementLayer()
        {
            ILayerReadOnly top, bottom;
            var pin = LayoutObjs.OfType<PadstackInstance>().FirstOrDefault();
            if (pin != null && pin.GetLayerRange(out top, out bottom))
            {
                return top;
            }
            return Layer.FindByName(new LayerCollection(), "");
        }

        public bool GetProductProperty(ProductId product, int attribute, out string value)
        {
            return productProperties.TryGetValue((product, attribute), out value);
        }

        public bool SetProductProperty(ProductId product, int attribute, string value)
        {
            productProperties[(product, attribute)] = value;
            return true;
        }

        public bool SetSolveIndependentPreference(bool solveIndependentPreference)
        {
            if (IsNull())
            {
                return false;
            }
            solveIndependent = solveIndependentPreference;
            return true;
        }
    }
}
