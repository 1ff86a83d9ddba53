using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the given gussets (or the gussets of the given faces) the type and the sizes of a
    /// gusset info; a size the info leaves null stays as it is.
    /// </summary>
    public class ModifySheetMetalGussetCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> items;
        private readonly SheetMetalGussetInfo gussetInfo;

        public ModifySheetMetalGussetCommand(IInteractionWindow window, ICollection<IEvaluation> items, SheetMetalGussetInfo gussetInfo)
        {
            Argument.IsNotNull("items", items);
            Argument.IsNotNull("gussetInfo", gussetInfo);
            this.window = window;
            this.items = items;
            this.gussetInfo = gussetInfo;
        }

        /// <summary>
        /// The frame of the gusset and the bend junctions its faces touch (through an edge shared
        /// with a bend face). False when the gusset has no frame or touches no bend.
        /// </summary>
        public static bool GetGussetInformation(ISheetMetalGusset gusset, out IFrame frame, out IList<ISheetMetalJunction> junctions)
        {
            frame = null;
            junctions = new List<ISheetMetalJunction>();
            if (gusset == null || gusset.IsDeleted)
                return false;
            frame = gusset.Frame;
            foreach (INominalFace gussetFace in gusset.Faces)
            {
                foreach (INominalEdge edge in gussetFace.Edges)
                {
                    foreach (INominalFace face in edge.Faces)
                    {
                        if (gusset.Faces.Contains(face))
                            continue;
                        ISheetMetalJunction junction;
                        if (SheetMetalHelper.TryGetBendJunction(face, out junction) && !junctions.Contains(junction))
                            junctions.Add(junction);
                    }
                }
            }
            return frame != null && junctions.Count > 0;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalGussets; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IEvaluation item in items)
            {
                ISheetMetalGusset gusset = item as ISheetMetalGusset ?? SheetMetalGusset.GetGusset(item as INominalFace);
                if (gusset == null || gusset.IsDeleted)
                    continue;
                if (gussetInfo.GussetType != null)
                    gusset.Type = gussetInfo.GussetType.Value;
                if (gussetInfo.Width != null)
                    gusset.Width = gussetInfo.Width;
                if (gussetInfo.Radius != null)
                    gusset.Radius = gussetInfo.Radius;
                if (gussetInfo.Angle != null)
                    gusset.Angle = gussetInfo.Angle;
                if (gussetInfo.Depth != null)
                    gusset.Depth = gussetInfo.Depth;
                if (gussetInfo.RoundRadius != null)
                    gusset.RoundRadius = gussetInfo.RoundRadius;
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
