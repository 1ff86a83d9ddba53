/*
 * Defines the first-generation replay data contracts and the list of types they can carry.
 * ReplayItemData holds the fields common to every block. ReplayExecutableData adds a stored legacy
 * Block, and ReplayGroupData adds nested child data. After loading, OnDeserialize receives a map
 * keyed by block Id that all items share. A group adds its children to that map before passing it
 * down. Import data travels as a byte array, which the serialization hooks convert to and from an
 * ImportFilePersistenceData object.
 */
using Melmedex.HistoryTracking.ViewModels;
using OblaLio.Scripting;
using OblaLio.ViewModels.Script;
using RalvoLio.ViewModels.Script;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

using Melmedex.Tracking.Managers;

namespace OblaLio.Replay.V1
{
    public static class ReplayTypeHelper
    {
        /// <summary>
        /// Returns Types18 whatever version is passed. Every caller therefore gets the same list
        /// instance, not a copy, and anything one caller adds is seen by all later callers.
        /// </summary>
        public static ICollection<Type> GetTypes(int version)
        {
            return Types18;
        }


        /// <summary>
        /// Mixes the V1 data classes with the V23 replay block and value types, the ScriptObject.V1
        /// graph and connection types, and the concrete Plane. The three moniker entries are closed
        /// over IPart, and a moniker with any other type argument is a distinct type with no entry
        /// here.
        /// </summary>
        static ICollection<Type> Types18 = new List<Type>()
        {
            typeof(OblaLio.Replay.V1.ReplaySketchData),
            typeof(OblaLio.Replay.V1.ReplayGroupData),
            typeof(OblaLio.Replay.V1.ReplayRecordData),
            typeof(OblaLio.Replay.V1.ReplayVariableData),
            typeof(OblaLio.Replay.V1.ReplayStartData),
            typeof(OblaLio.Replay.V1.ReplayParameterData),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayGroupBlock),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayScripterBlock),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayToolBlock),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayPrimitiveVariableBlock),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayCustomVariableBlock),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayNumericParameterBlock),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayCompositeVariableValue),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayCustomVariableValue),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayCustomMethodVariableValue),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplaySelectionVariableValue),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayPrimitiveVariableValue),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayNumericVariableValue),
            typeof(OblaLio.Api.V23.Scripting.Internal.ReplayBlocks.ReplayPureNumericParameterValue),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayBodyGraph),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayAuxiliaryConnection),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayAuxiliaryConnectionKey),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayFeatureConnection),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayEdgeConnectionKey),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayFaceConnectionKey),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayCommandInfo),
            typeof(OblaLio.Commands.ScriptObject.V1.ReplayCommandInfoData),
            typeof(OblaLio.Commands.ScriptObject.ProgenitorReplayKey),
            typeof(OblaLio.Commands.ImportFilePersistenceData),
            typeof(OblaLio.Scripting.ReplayDocState),
            typeof(OblaLio.Geometry.Plane),
            typeof(OblaLio.BasicMoniker<IPart>),
            typeof(OblaLio.OccurrenceMoniker<IPart>),
            typeof(OblaLio.ExternalMoniker<IPart>),
        };
    }

    /// <summary>
    /// Base for V1 items that carry a legacy replay block; rename handling is passed on to that
    /// block.
    /// </summary>
    [DataContract]
    public abstract class ReplayExecutableData : ReplayItemData, IExecutableReplayBlockViewModelData
    {
        protected ReplayExecutableData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Block is assigned only by the serializer through its private setter, so on an instance
        /// built through the constructor it is null when this runs.
        /// </summary>
        public override void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
            Block.DeserializeWithSmartVariableRename(renames);
        }

        [DataMember]
        public OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy Block { get; private set; }
    }

    [DataContract]
    public class ReplayGroupData : ReplayExecutableData
    {
        /// <summary>
        /// Child data stored inline in the stream. The same list backs GetChildren and both
        /// recursive passes, and it must not be null when either pass runs, since foreach over null
        /// throws.
        /// </summary>
        [DataMember]
        protected List<IFeatureTrackBlockData> ChildrenData;

        public ReplayGroupData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId)
        {
            return null;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller's changes alter what later passes
        /// and serialization see.
        /// </summary>
        public List<IFeatureTrackBlockData> GetChildren()
        {
            return ChildrenData;
        }

        /// <summary>
        /// Registers every child in the map before any child runs, so a child can find a sibling
        /// that comes later in the list. The indexer overwrites, so with a duplicate Id the last
        /// child wins. Grandchildren enter the map only when their own group's OnDeserialize runs.
        /// </summary>
        public override void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            foreach (var child in ChildrenData)
                map[child.Id] = child;

            // The group's own model receives its undo state before any child's does.
            base.OnDeserialize(map);

            foreach (var child in ChildrenData)
                child.OnDeserialize(map);
        }

        public override void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
            // Children are renamed first, then the group's own Block through the base.
            foreach (var child in ChildrenData)
                child.DeserializeWithSmartVariableRename(renames);

            base.DeserializeWithSmartVariableRename(renames);
        }
    }

    /// <summary>
    /// Stored state shared by every V1 block item: tree links by Guid, display text, undo state and
    /// import data. The data contract serializer fills it without running the constructor.
    /// </summary>
    [DataContract]
    public abstract class ReplayItemData : IFeatureTrackBlockData
    {
        /// <summary>
        /// Not a data member, so it is lost across a save and load and has to be set again through
        /// SetPrevious.
        /// </summary>
        private IFeatureTrackBlockViewModel _previous;

        /// <summary>
        /// Byte form of ImportData. It is the only member that carries import data through the
        /// stream, because ImportData itself has no DataMember attribute.
        /// </summary>
        [DataMember]
        byte[] _importData;
        public IFeatureTrackBlockViewModel Model { get; protected set; }
        [DataMember]
        public string ImageKey { get; set; }
        [DataMember]
        public Guid? Parent { get; set; }
        [DataMember]
        public ICollection<Guid> Children { get; set; }
        [DataMember]
        public Guid? PreviousBlock { get; set; }
        [DataMember]
        public Guid? NextBlock { get; set; }
        [DataMember]
        public string BlockName { get; set; }
        [DataMember]
        public UndoState State { get; set; }
        [DataMember]
        public string BaseTitle { get; set; }
        [DataMember]
        public string Hint { get; set; }
        [DataMember]
        public int BlockId { get; set; }
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public int Index { get; set; }
        [DataMember]
        public bool HasError { get; set; }
        [DataMember]
        public bool Expanded { get; set; }
        public ImportFilePersistenceData ImportData { get; set; }
        public abstract IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager,
            ref int? blockId);

        protected ReplayItemData(IFeatureTrackBlockViewModel model)
        {
        }

        public virtual void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
        }

        public virtual void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            // Applies the loaded State to the live model. Model has a protected setter, so a
            // derived class has to assign it before this runs.
            Model.OnDeserialize(State);
        }

        /// <summary>
        /// Links one way only: the previous block's NextBlock is pointed at this item's Model, and
        /// nothing is pointed back. Passing null clears _previous and touches no block.
        /// </summary>
        public void SetPrevious(IFeatureTrackBlockViewModel block)
        {
            _previous = block;
            if (block != null)
            {
                block.NextBlock = Model;
            }
        }

        /// <summary>
        /// Runs after the serializer has filled this object's members. With no stored bytes,
        /// ImportData keeps its default of null.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (_importData == null)
                return;
            using (MemoryStream ms = new MemoryStream(_importData))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    ImportData = new ImportFilePersistenceData("");
                    // Reads back what OnSerializing wrote with SaveToStream, so the two methods
                    // must agree on the layout.
                    ImportData.LoadFromStream(reader);
                    // Add the importdata object by reference to the map before deserializing the rest
                    // or else when the actions to process the data are run via the instruction queue
                    // it hits the case where we try and save with null importdata and it reserializes
                    // with no data in this item.
                    ScriptCommandBinaryDataManager.Instance.AddToMap(ImportData, false);
                }
            }
        }

        /// <summary>
        /// Runs before this object's members are written, refreshing _importData from ImportData so
        /// the stream carries the current import data.
        /// </summary>
        [OnSerializing]
        internal void OnSerializing(StreamingContext context)
        {
            if (ImportData == null)
            {
                // Drops bytes left from an earlier load, so an ImportData that has been cleared is
                // not written out again.
                _importData = null;
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    ImportData.SaveToStream(writer);
                    // BinaryWriter may buffer, so it is flushed before ToArray to make sure every
                    // byte has reached the memory stream.
                    writer.Flush();
                    ms.Flush();
                    _importData = ms.ToArray();
                }
            }
        }

    }

}
