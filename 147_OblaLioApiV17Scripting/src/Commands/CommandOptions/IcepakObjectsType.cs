/*
 * Icepak object kinds numbered in declaration order from Unknown at 0 to None at 27. The default
 * value is therefore Unknown, not None, so code testing for an unset kind must check the member it
 * actually means.
 */
using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Describes all the different Icepak Object Types.
    /// </summary>
    public enum IcepakObjectsType
    {
        Unknown,
        Cabinet,
        Network2D,
        Network3D,
        SimplifiedHeatSink,
        DetailedHeatSink,
        HeatExchanger,
        Wire,
        Opening,
        Grille,
        Source,
        PCB,
        Enclosure,
        Plate,
        Wall,
        PeriodicBoundaries,
        Block,
        Fan,
        Blower,
        Resistance,
        Package,
        CAD,
        CADSource,
        CADOpening,
        CADWall,
        CADGrille,
        Vent,
        None
    }
}
