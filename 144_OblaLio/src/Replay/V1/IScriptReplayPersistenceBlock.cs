/*
 * Defines the version-1 replay records saved for feature-track blocks, and the single list of
 * types that make up a version-1 replay graph. ReplayItemData holds a block's saved fields. Before
 * serialization it turns ImportData into a byte array, and after deserialization it rebuilds
 * ImportData from that array and registers it with ScriptCommandBinaryDataManager. After loading,
 * OnDeserialize walks the record tree: a group first puts each child into the shared Guid map,
 * then hands its own undo state to Model, then lets each child do the same. Variable renames take
 * the same tree path, children first, and end at each executable record's Block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.Serialization;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Scripting_Legacy;
using OblaLio.ViewModels.Script;

namespace OblaLio.Replay.V1
{
    /// <summary>
    /// Holds one fixed list of replay types: the record classes below, the block, value and
    /// parameter types, the connection and command-info types, document state, a plane and three
    /// moniker types over IPart.
    /// </summary>
    public static class ReplayTypeHelper
    {

        /// <summary>
        /// Built once by the static constructor and handed out by reference, so a caller that
        /// changes the returned collection changes it for every later caller too.
        /// </summary>
        private static ICollection<Type> Types18;

        
        /// <summary>
        /// The version argument is not read: 18, 19 or any other number all get the same Types18
        /// list.
        /// </summary>
        public static ICollection<Type> GetTypes(int version)
        {
            return Types18;
        }

        /// <summary>
        /// Runs once, before the class is first used, so GetTypes never sees an unset list.
        /// </summary>
        static ReplayTypeHelper()
        {
            Types18 = new List<Type>
            {
                typeof(ReplaySketchData),
                typeof(ReplayGroupData),
                typeof(ReplayRecordData),
                typeof(ReplayVariableData),
                typeof(ReplayStartData),
                typeof(ReplayParameterData),

                //New Block
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayGroupBlock),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayScripterBlock),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayToolBlock),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayPrimitiveVariableBlock),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayCustomVariableBlock),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayNumericParameterBlock),

                //New Value
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayCompositeVariableValue),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayCustomVariableValue),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayCustomMethodVariableValue),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplaySelectionVariableValue),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayPrimitiveVariableValue),

                //New Parameter
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayNumericVariableValue),
                typeof(OblaLio.Api.V18.Scripting.Internal.ReplayBlocks.ReplayPureNumericParameterValue),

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
                typeof(OblaLio.Commands.Scripting.ReplayDocState),

                typeof(OblaLio.Geometry.Plane),

                typeof(BasicMoniker<IPart>),
                typeof(OccurrenceMoniker<IPart>),
                typeof(ExternalMoniker<IPart>)
            };
        }
    }

    /// <summary>
    /// Base record for one saved block: the DataMember properties carry the block's tree links as
    /// Guids, its titles, undo state, index and flags, while ImportData travels only as the bytes
    /// in _importData.
    /// </summary>
    [DataContract]
    internal abstract class ReplayItemData : IFeatureTrackBlockData
    {
        /// <summary>
        /// Set by SetPrevious; it has no DataMember attribute, so it is not saved and must be set
        /// again after a load.
        /// </summary>
        private IFeatureTrackBlockViewModel _previous;

        /// <summary>
        /// Serialized form of ImportData, written by OnSerializing and read back by OnDeserialized.
        /// </summary>
        [DataMember]
        private byte[] _importData;
        /// <summary>
        /// Has no DataMember attribute, so the serializer carries it only through _importData.
        /// </summary>
        public ImportFilePersistenceData ImportData
        {
            get;
            set;
        }

        /// <summary>
        /// Does not store the model it is given; Model is assigned only through its protected
        /// setter.
        /// </summary>
        protected ReplayItemData(IFeatureTrackBlockViewModel model)
        {
        }

        /// <summary>
        /// Does nothing by default; executable records pass renames to their Block, and groups pass
        /// them to their children as well.
        /// </summary>
        public virtual void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
        }

        /// <summary>
        /// Hands the saved undo State to Model, so Model must already be assigned when this runs.
        /// The map is not read here; groups fill it for their children.
        /// </summary>
        public virtual void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            Model.OnDeserialize(State);
        }

        /// <summary>
        /// Remembers block as the previous one and, when it is not null, points that block's
        /// NextBlock at this record's Model. A null block only clears the stored link.
        /// </summary>
        public void SetPrevious(IFeatureTrackBlockViewModel block)
        {
            _previous = block;
            if (block != null)
            {
                block.NextBlock = Model;
            }
        }

        #region Deserialize Data Member
        /// <summary>
        /// Not a DataMember, so it is never saved; it is the live view model that OnDeserialize and
        /// SetPrevious work on.
        /// </summary>
        public IFeatureTrackBlockViewModel Model { get; protected set; }

        [DataMember]
        public string ImageKey { get; set; }

        /// <summary>
        /// Parent, PreviousBlock and NextBlock refer to other records by their Id Guid, and
        /// Children lists child Ids the same way.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Runs after the serializer has filled the fields. When bytes were saved, ImportData is
        /// rebuilt from them and registered through AddToMap; when none were, ImportData is left
        /// untouched.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (_importData == null)
            {
                return;
            }
            using (MemoryStream stream = new MemoryStream(_importData))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // A fresh object is created and then filled from the reader, so the bytes must
                    // be in the layout that SaveToStream writes.
                    ImportData = new ImportFilePersistenceData("");
                    ImportData.LoadFromStream(reader);
                    ScriptCommandBinaryDataManager.Instance.AddToMap(ImportData);
                }
            }
        }

        /// <summary>
        /// Runs before the fields are written. A null ImportData clears _importData, so bytes left
        /// over from an earlier save of the same object are not written again; otherwise ImportData
        /// is written into a memory buffer.
        /// </summary>
        [OnSerializing]
        internal void OnSerializing(StreamingContext context)
        {
            if (ImportData == null)
            {
                _importData = null;
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter sw = new BinaryWriter(stream))
                {
                    ImportData.SaveToStream(sw);
                    // Flushing the writer before ToArray makes sure every byte it wrote is in the
                    // stream when the array is taken.
                    sw.Flush();
                    stream.Flush();
                    _importData = stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Builds the live view model for this record; blockId is passed by reference, so an
        /// implementation can update the caller's value.
        /// </summary>
        public abstract IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId);
    }

    /// <summary>
    /// Adds the saved Block for records that run something, and sends variable renames on to that
    /// Block.
    /// </summary>
    [DataContract]
    internal abstract class ReplayExecutableData : ReplayItemData, IExecutableReplayBlockViewModelData
    {
        protected ReplayExecutableData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the block.
        /// </summary>
        /// <value>
        /// The block.
        /// </value>
        [DataMember]
        public IReplayBlockBase_Legacy Block { get; private set; }

        /// <summary>
        /// Passes renames straight to Block, which must not be null here; the base no-op is not
        /// called.
        /// </summary>
        public override void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
            Block.DeserializeWithSmartVariableRename(renames);
        }
    }

    /// <summary>
    /// Derives from the group record, so its children are restored and renamed the way a group's
    /// are.
    /// </summary>
    [DataContract]
    internal class ReplaySketchData: ReplayGroupData
    {
        /// <summary>
        /// Saved with the record; the constructor sets it for new records, and a loaded record gets
        /// the saved value.
        /// </summary>
        [DataMember]
        private string _preScript;

        public ReplaySketchData(IFeatureTrackSketchBlockViewModel model) : base(model)
        {
            _preScript = "pass";
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId)
        {
            string script = _preScript;

            return null;
        }
    }

    [DataContract]
    internal class ReplayVariableData : ReplayExecutableData
    {
        public ReplayVariableData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        public override void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            base.OnDeserialize(map);
            var model  = Model;
            
        }
        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId)
        {
            return null;
        }
    }

    /// <summary>
    /// Record for a block with nested blocks. ChildrenData holds the child records themselves,
    /// saved inside the group, and both tree walks below visit them.
    /// </summary>
    [DataContract]
    internal class ReplayGroupData : ReplayExecutableData
    {
        /// <summary>
        /// Must not be null when OnDeserialize or DeserializeWithSmartVariableRename runs, because
        /// both loop over it.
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
        /// Returns the list itself, so a caller's changes show up in the group.
        /// </summary>
        public List<IFeatureTrackBlockData> GetChildren()
        {
            return ChildrenData;
        }

        /// <summary>
        /// Puts every child into map by Id first, overwriting any entry with the same Id, then
        /// restores this group's own state, then lets each child restore its own. Because all
        /// siblings are in the map before any child runs, a child can look up any sibling: with
        /// children A and B, both are in map before A.OnDeserialize starts. Grandchildren are added
        /// only when their own group runs.
        /// </summary>
        public override void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            foreach (var child in ChildrenData)
            {
                map[child.Id] = child;
            }
            base.OnDeserialize(map);
            foreach (var child in ChildrenData)
            {
                child.OnDeserialize(map);
            }
        }

        /// <summary>
        /// Renames the children before calling the base, which renames this group's own Block.
        /// </summary>
        public override void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
            foreach (var child in ChildrenData)
            {
                child.DeserializeWithSmartVariableRename(renames);
            }
            base.DeserializeWithSmartVariableRename(renames);
        }
    }

    [DataContract]
    internal class ReplayRecordData : ReplayExecutableData
    {
        /// <summary>
        /// True for records built through the constructor; a loaded record carries whatever value
        /// was saved.
        /// </summary>
        [DataMember]
        private bool _numericOnly;

        public ReplayRecordData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
            _numericOnly = true;
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId)
        {
            bool numericOnly = _numericOnly;

            return null;
        }
    }

    /// <summary>
    /// Start record that also saves the start state and the initial, model and block file names.
    /// </summary>
    [DataContract]
    internal class ReplayStartData : ReplayItemData
    {
        /// <summary>
        /// Copies StartState from the model when it is an IStartBlockViewModel; for any other
        /// model, or for null, StartState is null.
        /// </summary>
        public ReplayStartData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
            var startModel = model as IStartBlockViewModel;
            StartState = startModel?.StartState;
        }

        /// <summary>
        /// After the base restores the undo state, puts the saved StartState back onto Model when
        /// Model is a start block; otherwise it stops.
        /// </summary>
        public override void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            base.OnDeserialize(map);
            var startModel = Model as IStartBlockViewModel;
            if (startModel == null)
            {
                return;
            }
            startModel.StartState = StartState;
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId)
        {
            return null;
        }

        [DataMember]
        public IReplayState StartState { get; set; }

        /// <summary>
        /// Gets or sets the name of the initial file.
        /// </summary>
        /// <value>
        /// The name of the initial file.
        /// </value>
        [DataMember]
        public string InitialFileName { get; set; }

        /// <summary>
        /// Gets or sets the file the feature track generated from.
        /// </summary>
        /// <value>
        /// The name of the initial file.
        /// </value>
        [DataMember]
        public string ModelFileName { get; set; }

        /// <summary>
        /// Gets or sets the name of the block file.
        /// </summary>
        /// <value>
        /// The name of the block file.
        /// </value>
        [DataMember]
        public string BlockFileName { get; set; }
    }

    [DataContract]
    internal class ReplayParameterData : ReplayExecutableData
    {
        public ReplayParameterData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        public override void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            base.OnDeserialize(map);
            var model = Model;
            
        }
        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager, ref int? blockId)
        {
            return null;
        }
    }
}
