using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Identifies the given bend junctions (or the bends of the given faces) as hems: each becomes
    /// a simple hem on the faces of the bend, and the junction is removed.
    /// </summary>
    public class IdentifyHemsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> items;

        public IdentifyHemsCommand(IInteractionWindow window, ICollection<IEvaluation> items)
        {
            Argument.IsNotNull("items", items);
            this.window = window;
            this.items = items;
        }

        /// <summary>
        /// Replaces the bend junction by a simple hem on its faces, whose length is the length of
        /// the bend's inner arc. Null when the junction is not a bend or its bend properties
        /// cannot be computed.
        /// </summary>
        public static ISheetMetalHem IdentifyHem(ISheetMetalJunction junction)
        {
            if (junction == null || junction.IsDeleted || junction.Type != SheetMetalJunctionType.Bend)
                return null;
            BendProperties properties = junction.GetBendProperties();
            if (properties == null)
                return null;
            ICollection<INominalFace> faces = new List<INominalFace>(junction.Faces);
            IPart parent = junction.Parent;
            double length = properties.InnerRadius * properties.Angle;
            junction.Delete();
            return SheetMetalHem.CreateSimple(parent, faces, length);
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalHems; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IEvaluation item in items)
            {
                ISheetMetalJunction junction = item as ISheetMetalJunction;
                if (junction == null)
                    SheetMetalHelper.TryGetBendJunction(item, out junction);
                if (junction != null && !junction.IsDeleted)
                    IdentifyHem(junction);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
