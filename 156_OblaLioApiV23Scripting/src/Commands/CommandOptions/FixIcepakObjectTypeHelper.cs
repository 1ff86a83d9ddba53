/*
 * Translates Icepak object types between the scripting enum IcepakObjectsType (plural) and
 * OblaLio.IcepakObjectType (singular), with one extension method for each direction. Both switches
 * list the same 28 member names and map each one to the member of the same name, so converting a
 * listed value out and back returns it unchanged. Anything not listed throws
 * ArgumentOutOfRangeException, naming the parameter "type" and reporting the value. There is no
 * silent default here, unlike the edge-category and gap-type helpers, which fall back to a fixed
 * member.
 */
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The class is internal, so both of its methods, though declared public, can only be reached
    /// from inside this assembly.
    /// </summary>
    [ScriptEnumConverter]
    internal static class FixIcepakObjectTypeHelper
    {
        /// <summary>
        /// Converts from scripting to internal: for example, IcepakObjectsType.Fan.GetInternal()
        /// returns OblaLio.IcepakObjectType.Fan. The switch matches each case by member name, so
        /// the result does not depend on the numeric values behind either enum.
        /// </summary>
        public static OblaLio.IcepakObjectType GetInternal(this IcepakObjectsType type)
        {
            switch (type)
            {
                // Unknown and None are separate members on both sides and are kept apart; neither
                // one stands in for values that are not listed.
                case IcepakObjectsType.Unknown:
                    return OblaLio.IcepakObjectType.Unknown;
                case IcepakObjectsType.Cabinet:
                    return OblaLio.IcepakObjectType.Cabinet;
                case IcepakObjectsType.Network2D:
                    return OblaLio.IcepakObjectType.Network2D;
                case IcepakObjectsType.Network3D:
                    return OblaLio.IcepakObjectType.Network3D;
                case IcepakObjectsType.SimplifiedHeatSink:
                    return OblaLio.IcepakObjectType.SimplifiedHeatSink;
                case IcepakObjectsType.DetailedHeatSink:
                    return OblaLio.IcepakObjectType.DetailedHeatSink;
                case IcepakObjectsType.HeatExchanger:
                    return OblaLio.IcepakObjectType.HeatExchanger;
                case IcepakObjectsType.Wire:
                    return OblaLio.IcepakObjectType.Wire;
                case IcepakObjectsType.Opening:
                    return OblaLio.IcepakObjectType.Opening;
                case IcepakObjectsType.Grille:
                    return OblaLio.IcepakObjectType.Grille;
                case IcepakObjectsType.Source:
                    return OblaLio.IcepakObjectType.Source;
                case IcepakObjectsType.PCB:
                    return OblaLio.IcepakObjectType.PCB;
                case IcepakObjectsType.Enclosure:
                    return OblaLio.IcepakObjectType.Enclosure;
                case IcepakObjectsType.Plate:
                    return OblaLio.IcepakObjectType.Plate;
                case IcepakObjectsType.Wall:
                    return OblaLio.IcepakObjectType.Wall;
                case IcepakObjectsType.PeriodicBoundaries:
                    return OblaLio.IcepakObjectType.PeriodicBoundaries;
                case IcepakObjectsType.Block:
                    return OblaLio.IcepakObjectType.Block;
                case IcepakObjectsType.Fan:
                    return OblaLio.IcepakObjectType.Fan;
                case IcepakObjectsType.Blower:
                    return OblaLio.IcepakObjectType.Blower;
                case IcepakObjectsType.Resistance:
                    return OblaLio.IcepakObjectType.Resistance;
                case IcepakObjectsType.Package:
                    return OblaLio.IcepakObjectType.Package;
                // Each CAD-prefixed kind maps to its own CAD counterpart and never to the plain
                // Source, Opening, Wall or Grille member.
                case IcepakObjectsType.CAD:
                    return OblaLio.IcepakObjectType.CAD;
                case IcepakObjectsType.CADSource:
                    return OblaLio.IcepakObjectType.CADSource;
                case IcepakObjectsType.CADOpening:
                    return OblaLio.IcepakObjectType.CADOpening;
                case IcepakObjectsType.CADWall:
                    return OblaLio.IcepakObjectType.CADWall;
                case IcepakObjectsType.CADGrille:
                    return OblaLio.IcepakObjectType.CADGrille;
                case IcepakObjectsType.Vent:
                    return OblaLio.IcepakObjectType.Vent;
                case IcepakObjectsType.None:
                    return OblaLio.IcepakObjectType.None;
                // A member added to IcepakObjectsType needs a case here; without one, converting
                // it throws at run time.
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// The inverse of GetInternal: for example, OblaLio.IcepakObjectType.Vent.GetExternal()
        /// returns IcepakObjectsType.Vent, and calling GetInternal on that gives Vent back.
        /// </summary>
        public static IcepakObjectsType GetExternal(this OblaLio.IcepakObjectType type)
        {
            switch (type)
            {
                // The cases run in the same order as in GetInternal, so the two lists can be
                // checked against each other line by line whenever a member is added to either
                // enum.
                case OblaLio.IcepakObjectType.Unknown:
                    return IcepakObjectsType.Unknown;
                case OblaLio.IcepakObjectType.Cabinet:
                    return IcepakObjectsType.Cabinet;
                case OblaLio.IcepakObjectType.Network2D:
                    return IcepakObjectsType.Network2D;
                case OblaLio.IcepakObjectType.Network3D:
                    return IcepakObjectsType.Network3D;
                case OblaLio.IcepakObjectType.SimplifiedHeatSink:
                    return IcepakObjectsType.SimplifiedHeatSink;
                case OblaLio.IcepakObjectType.DetailedHeatSink:
                    return IcepakObjectsType.DetailedHeatSink;
                case OblaLio.IcepakObjectType.HeatExchanger:
                    return IcepakObjectsType.HeatExchanger;
                case OblaLio.IcepakObjectType.Wire:
                    return IcepakObjectsType.Wire;
                case OblaLio.IcepakObjectType.Opening:
                    return IcepakObjectsType.Opening;
                case OblaLio.IcepakObjectType.Grille:
                    return IcepakObjectsType.Grille;
                case OblaLio.IcepakObjectType.Source:
                    return IcepakObjectsType.Source;
                case OblaLio.IcepakObjectType.PCB:
                    return IcepakObjectsType.PCB;
                case OblaLio.IcepakObjectType.Enclosure:
                    return IcepakObjectsType.Enclosure;
                case OblaLio.IcepakObjectType.Plate:
                    return IcepakObjectsType.Plate;
                case OblaLio.IcepakObjectType.Wall:
                    return IcepakObjectsType.Wall;
                case OblaLio.IcepakObjectType.PeriodicBoundaries:
                    return IcepakObjectsType.PeriodicBoundaries;
                case OblaLio.IcepakObjectType.Block:
                    return IcepakObjectsType.Block;
                case OblaLio.IcepakObjectType.Fan:
                    return IcepakObjectsType.Fan;
                case OblaLio.IcepakObjectType.Blower:
                    return IcepakObjectsType.Blower;
                case OblaLio.IcepakObjectType.Resistance:
                    return IcepakObjectsType.Resistance;
                case OblaLio.IcepakObjectType.Package:
                    return IcepakObjectsType.Package;
                case OblaLio.IcepakObjectType.CAD:
                    return IcepakObjectsType.CAD;
                case OblaLio.IcepakObjectType.CADSource:
                    return IcepakObjectsType.CADSource;
                case OblaLio.IcepakObjectType.CADOpening:
                    return IcepakObjectsType.CADOpening;
                case OblaLio.IcepakObjectType.CADWall:
                    return IcepakObjectsType.CADWall;
                case OblaLio.IcepakObjectType.CADGrille:
                    return IcepakObjectsType.CADGrille;
                case OblaLio.IcepakObjectType.Vent:
                    return IcepakObjectsType.Vent;
                case OblaLio.IcepakObjectType.None:
                    return IcepakObjectsType.None;
                // A member added to OblaLio.IcepakObjectType also needs a case here; without one,
                // reading it back into scripting throws ArgumentOutOfRangeException.
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
