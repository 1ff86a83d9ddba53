using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the given junctions a junction type; a junction made a bend gets the given bend
    /// relief on its reliefs (BendRadius makes a bend). Each junction is changed through its
    /// occurrence in the context (the map's value), else itself.
    /// </summary>
    public class ModifySheetMetalJunctionCommand : ICommand
    {
        private readonly IInteractionContext context;
        private readonly GeometryCommandOptions options;
        private readonly IDictionary<ISheetMetalJunction, IEvaluation> junctionMap;
        private readonly SheetMetalJunctionType junctionType;
        private readonly SheetMetalBendReliefType reliefType;
        private readonly PullResults results;

        public ModifySheetMetalJunctionCommand(IInteractionContext context, GeometryCommandOptions options, IDictionary<ISheetMetalJunction, IEvaluation> junctionMap,
            SheetMetalJunctionType junctionType, SheetMetalBendReliefType reliefType, PullResults results)
        {
            Argument.IsNotNull("junctionMap", junctionMap);
            this.context = context;
            this.options = options;
            this.junctionMap = junctionMap;
            this.junctionType = junctionType;
            this.reliefType = reliefType;
            this.results = results;
        }

        /// <summary>
        /// The pull tool's form: the junctions found from the selection (the selected junctions and the
        /// flange junctions of selected end edges), each changed through itself.
        /// </summary>
        public ModifySheetMetalJunctionCommand(IInteractionContext context, GeometryCommandOptions options, ICollection<ISheetMetalJunction> junctions,
            ICollection<IEvaluation> selection, SheetMetalJunctionType junctionType, SheetMetalBendReliefType reliefType, PullResults results)
            : this(context, options, ToJunctionMap(junctions), junctionType, reliefType, results)
        {
        }

        private static IDictionary<ISheetMetalJunction, IEvaluation> ToJunctionMap(ICollection<ISheetMetalJunction> junctions)
        {
            Argument.IsNotNull("junctions", junctions);
            var junctionMap = new Dictionary<ISheetMetalJunction, IEvaluation>();
            foreach (ISheetMetalJunction junction in junctions)
                junctionMap[junction] = junction;
            return junctionMap;
        }

        public string Name
        {
            get { return Properties.Resources.AssignJunctions; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            SheetMetalJunctionType type = junctionType == SheetMetalJunctionType.BendRadius ? SheetMetalJunctionType.Bend : junctionType;
            foreach (KeyValuePair<ISheetMetalJunction, IEvaluation> pair in junctionMap)
            {
                ISheetMetalJunction junction = pair.Value as ISheetMetalJunction ?? pair.Key;
                if (junction == null || junction.IsDeleted)
                    continue;
                if (junction.Type != type)
                    junction.Type = type;
                if (type != SheetMetalJunctionType.Bend)
                    continue;
                foreach (ISheetMetalBendRelief relief in junction.BendReliefs)
                {
                    if (!relief.IsDeleted && relief.Type != reliefType)
                        relief.Type = reliefType;
                }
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
