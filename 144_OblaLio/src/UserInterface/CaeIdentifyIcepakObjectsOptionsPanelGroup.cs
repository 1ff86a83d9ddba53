using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The Icepak object type the identify tool gives the bodies, one combo row of the types the
    /// resources name.
    /// </summary>
    internal sealed class CaeIdentifyIcepakObjectsOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private static readonly IList<Tuple<IcepakObjectType, Func<string>>> types = new List<Tuple<IcepakObjectType, Func<string>>>
        {
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakBlock, () => Resources.IdentifyIcepakObjectBlock),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakPlate, () => Resources.IdentifyIcepakObjectPlate),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakWall, () => Resources.IdentifyIcepakObjectWall),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakSource, () => Resources.IdentifyIcepakObjectSource),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakOpening, () => Resources.IdentifyIcepakObjectOpening),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakGrille, () => Resources.IdentifyIcepakObjectGrille),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakResistance, () => Resources.IdentifyIcepakObjectResistance),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.IcepakPCB, () => Resources.IdentifyIcepakObjectPCB),
            Tuple.Create<IcepakObjectType, Func<string>>(IcepakObjectType.Nobject, () => Resources.IdentifyIcepakObjectNone),
        };

        private readonly IComboOption<string> typeInput;

        public CaeIdentifyIcepakObjectsOptionsPanelGroup(IDynamicToolOptionsPanel optionsPanel, IHasIsActive handler)
            : base(optionsPanel)
        {
            IOptionGroup itemContainer = CreateItemContainer();
            IList<string> names = types.Select(t => t.Item2()).ToList();
            typeInput = CreateComboInput(itemContainer.SubItems, () => Resources.IdentifyIcepakObjects, names, handler, 0);
            typeInput.SetItems(names, names[0]);
            typeInput.ValueChanged += (sender, e) => ObjectTypeChanged?.Invoke(this, e);
            SubItems.Add(itemContainer);
        }

        /// <summary>Raised when another type is chosen.</summary>
        public event EventHandler ObjectTypeChanged;

        /// <summary>The type chosen.</summary>
        public IcepakObjectType ObjectType
        {
            get
            {
                int index = typeInput.SelectedIndex;
                return index >= 0 && index < types.Count ? types[index].Item1 : types[0].Item1;
            }
            set
            {
                int index = types.Select(t => t.Item1).ToList().IndexOf(value);
                typeInput.SelectedIndex = index < 0 ? 0 : index;
            }
        }

        protected override string HeaderText
        { get { return Resources.IdentifyObjects; } }

        protected override Image HeaderImage
        { get { return ImageResources.FindOptionsHeader16; } }
    }
}
