using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public enum ToolProxyType
    {
        Unknown,
        Dimension,
        HandlePlacement,
        MeshSizing,
        Blend,
        Extracted,
        // The named selection panel's kinds of proxy: none is unknown, a transform (pull or move) handle is a
        // handle placement, a selection tool proxy is the selection tool; the others take new numbers.
        None = Unknown,
        TransformTool = HandlePlacement,
        SelectionTool = 6,
        SelectionToolProxy = SelectionTool,
        ScaleTool = 7,
        ScriptToolProxy = 8,
        BaseObject = 9,
        Contacts = 10,
        HoleSketch = 11,
        Path = 12,
        // The size control tool proxy's spelling of a proxy of no listed kind (144 AmiSizeControlToolProxy).
        Other = Unknown
    }

    /// <summary>
    /// A tool command saved with a selection, able to rerun against an anchor and an optional end
    /// element.
    /// </summary>
    public interface IToolProxy : IHasReferences, IEvaluation
    {
        Type ToolType { get; }   

        void Execute(object windowObj);

        IEvaluation Anchor { get; set; }
        /// <summary>
        /// Null when the tool has no fixed anchor point.
        /// </summary>
        Point3D? AnchorPoint { get; }

        IEvaluation EndEvaluation { get; set; }
        Point3D? EndPoint { get; }    

        ToolProxyType ToolProxyType { get; }
        IDerivedValue DerivedValue { get; }
        bool TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation);
        void ReplaceDerivedValue(IDerivedValue newValue);

        IToolProxy CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform);
        IStoredSelection Parent { get; }

        /// <summary>
        /// Gets the additional objects affected by this tool proxy's operation.
        /// </summary>
        /// <param name='storedSelection'> the storedSelection, passed in case
        /// the Parent property hasn't been set yet.</param>
        ICollection<IEvaluation> AdditionalAffectedObjects(IStoredSelection storedSelection);
        /// <summary>
        /// Moves the end point to follow a change from the former selections to the new ones, and
        /// returns whether it moved.
        /// </summary>
        bool UpdateEndPoint (ICollection<IEvaluation> formerSelections, Point3D formerEndpoint, ICollection<IEvaluation> newSelections);
    }

    /// <summary>
    /// Kept in a linked list of definitions that update, so its position in that list affects
    /// update order.
    /// </summary>
    public interface IToolProxyDef : IDefinitionWithUpdate, ICloneable, Collections.ILinkedListNode<IDefinitionWithUpdate>
    {
        new IMoniker<IEvaluation> Anchor { get; set; }

        Point3D? AnchorPoint { get; }

        new IMoniker<IEvaluation> EndMoniker { get; set; }

        Point3D? EndPoint { get; set; }

        IDerivedValue DerivedValue { get; set; }

        bool TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation);
        void ReplaceDerivedValue(IDerivedValue newValue);
    }
}
