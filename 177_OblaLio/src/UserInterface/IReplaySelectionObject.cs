/*
 * Describes a cloneable selection for a replay block, with selection, result and modifier types, a
 * block name and a script selection object, and produces text through GenerateSelection.
 */
using System;
using OblaLio.Api.Scripting;

namespace OblaLio.UserInterface
{
    public interface IReplaySelectionObject: ICloneable
    {
        ReplayBlockSelectionType Type { get; set; }
        IScriptSelectionObject SelectionObject { get; set; }

        string BlockName { get; set; }

        ReplayBlockResultSelectionType ResultType { get; set; }
        ReplayBlockResultModifierType ModifierType { get; set; }

        string GenerateSelection();
    }
}
