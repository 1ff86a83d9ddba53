using System;
using System.Collections.Generic;

namespace RalvoLio.ViewModels.Script
{
    /// <summary>
    /// Serializable form of a block; tree links are stored as Guids and resolved to view models
    /// after loading.
    /// </summary>
    public interface IFeatureTrackBlockData
    {
        /// <summary>
        /// Deserialize the data and do a text rename on any smart variable
        /// </summary>
        /// <param name="renames">Destionary of variables name to be renamed. Old is key; new is value</param>
        void DeserializeWithSmartVariableRename(Dictionary<string, string> renames);
        /// <summary>
        /// Resolves the stored Guid links through a map of every deserialized block, so it must run
        /// after all blocks are loaded.
        /// </summary>
        void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map);

        IFeatureTrackBlockViewModel Model { get; }
        /// <summary>
        /// blockId is passed by reference so that numbering can carry across blocks as models are
        /// created.
        /// </summary>
        IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId);
        void SetPrevious(IFeatureTrackBlockViewModel block);
        Guid? Parent { set; get; }
        ICollection<Guid> Children { get; }
        Guid? PreviousBlock { set; get; }
        Guid? NextBlock { set; get; }
        string ImageKey { get; }
        Guid Id { set; get; }
        string BlockName { set; get; }
        UndoState State { set; get; }
        string BaseTitle { set; get; }
        string Hint { set; get; }
        int BlockId { set; get; }
        int Index { set; get; }
        bool HasError { set; get; }
        bool Expanded { set; get; }
    }
}
