/*
 * Defines the version-2 replay records for feature-track blocks, and the type lists that go with
 * each format version. When a ReplayBaseData is built, it copies a block view model's links,
 * titles, undo state and flags into DataMember properties. StartDeserialize later copies them back
 * onto the model that a subclass's CreateModel returns. Links between blocks are kept as
 * IFeatureTrackBlockViewMoniker values rather than Guids. ImportData is saved only as a byte array
 * written by its own SaveToStream; after a load it is rebuilt and registered with
 * ScriptCommandBinaryDataManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization;
using RalvoLio.ViewModels.Script;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    /// <summary>
    /// Holds two fixed type lists. Types19 has the same record, block, import, document-state,
    /// plane and moniker types as Types18, but not the ScriptObject.V1 connection and command-info
    /// types, ProgenitorReplayKey or ChangeState.
    /// </summary>
    public static class ReplayTypeHelper
    {

        /// <summary>
        /// Both lists are built once by the static constructor and returned by reference, so
        /// changes made by a caller remain for later callers.
        /// </summary>
        private static ICollection<Type> Types18;

        private static ICollection<Type> Types19;

        /// <summary>
        /// Versions 18 and 19 each get their own list; any other number, such as 17 or 20, falls
        /// back to Types18.
        /// </summary>
        public static ICollection<Type> GetTypes(int version)
        {
            switch (version)
            {
                case 18:
                    return Types18;
                case 19:
                    return Types19;
                default:
                    return Types18;
            }
        }

        static ReplayTypeHelper()
        {
            Types18 = new List<Type>
            {
                typeof(ReplayRecordData),
                typeof(ReplayVariableData),
                typeof(ReplayStartData),
                typeof(ReplayGroupData),
                typeof(ReplayMethodData),
                typeof(ReplaySketchData),
                typeof(ReplayToolData),
                typeof(ReplayParameterStartData),
                typeof(ReplayParameterData),

                typeof(OblaLio.Commands.FeatureTracking.BlockBase),
                typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
                typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
                typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
                typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
                typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
                typeof(OblaLio.Commands.FeatureTracking.StartBlock),

                typeof(OblaLio.Commands.ScriptObject.V1.ReplayBodyGraph),
                typeof(OblaLio.Commands.ScriptObject.V1.ReplayAuxiliaryConnection),
                typeof(OblaLio.Commands.ScriptObject.V1.ReplayAuxiliaryConnectionKey),
                typeof(OblaLio.Commands.ScriptObject.V1.ReplayFeatureConnection),
                typeof(OblaLio.Commands.ScriptObject.V1.ReplayEdgeConnectionKey),
                typeof(OblaLio.Commands.ScriptObject.V1.ReplayFaceConnectionKey),
                typeof(OblaLio.Commands.ScriptObject.V1.FeatureTrackCommandInfo),
                typeof(OblaLio.Commands.ScriptObject.V1.ReplayCommandInfoData),

                typeof(OblaLio.Commands.ScriptObject.ProgenitorReplayKey),

                typeof(OblaLio.Commands.ImportFilePersistenceData),
                typeof(OblaLio.Commands.Scripting.ReplayDocState),
                typeof(OblaLio.Geometry.IPlane),

                typeof(OblaLio.Commands.FeatureTracking.Context.FeatureTrackBlockViewMoniker),
                typeof(OblaLio.Commands.FeatureTracking.Context.FeatureTrackScriptMoniker),

                typeof(OblaLio.Commands.ScriptObject.V1.ChangeState)
            };

            Types19 = new List<Type>
            {
                typeof(ReplayRecordData),
                typeof(ReplayVariableData),
                typeof(ReplayStartData),
                typeof(ReplayGroupData),
                typeof(ReplayMethodData),
                typeof(ReplaySketchData),
                typeof(ReplayToolData),
                typeof(ReplayParameterStartData),
                typeof(ReplayParameterData),

                typeof(OblaLio.Commands.FeatureTracking.BlockBase),
                typeof(OblaLio.Commands.FeatureTracking.ExpressionBlock),
                typeof(OblaLio.Commands.FeatureTracking.MethodBlock),
                typeof(OblaLio.Commands.FeatureTracking.ParameterBlock),
                typeof(OblaLio.Commands.FeatureTracking.ReadonlyScriptBlock),
                typeof(OblaLio.Commands.FeatureTracking.ScriptBlock),
                typeof(OblaLio.Commands.FeatureTracking.StartBlock),

                typeof(OblaLio.Commands.ImportFilePersistenceData),
                typeof(OblaLio.Commands.Scripting.ReplayDocState),
                typeof(OblaLio.Geometry.IPlane),

                typeof(OblaLio.Commands.FeatureTracking.Context.FeatureTrackBlockViewMoniker),
                typeof(OblaLio.Commands.FeatureTracking.Context.FeatureTrackScriptMoniker)
            };
        }
    }

    /// <summary>
    /// Base record for one saved version-2 block; subclasses supply CreateModel and
    /// FinishDeserialize.
    /// </summary>
    [DataContract]
    public abstract class ReplayBaseData : IFeatureTrackPersistenceData
    {
        /// <summary>
        /// Gets or sets the import data.
        /// </summary>
        /// <value>
        /// The import data.
        /// </value>
        public ImportFilePersistenceData ImportData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the block.
        /// </summary>
        /// <value>
        /// The block.
        /// </value>
        [DataMember]
        public IBlockBase Block { get; private set; }

        /// <summary>
        /// Gets the feature.
        /// </summary>
        /// <value>
        /// The feature.
        /// </value>
        protected IOblaLioFeatureTrackBlockViewModel Model { get; private set; }

        /// <summary>
        /// Written by OnSerializing from ImportData and read by OnDeserialized; ImportData has no
        /// DataMember attribute, so these bytes are its only saved form.
        /// </summary>
        [DataMember]
        private byte[] _importData;
        #region Deserialize Data Member
        /// <summary>
        /// Gets or sets the imageKey.
        /// </summary>
        /// <value>
        /// The imageKey.
        /// </value>
        [DataMember]
        private string ImageKey { get; set; }

        /// <summary>
        /// Parent, Children, PreviousBlock and NextBlock come from the model's ParentId,
        /// ChildrenIds, PreviousBlockId and NextBlockId, and StartDeserialize writes them back to
        /// those same properties.
        /// </summary>
        [DataMember]
        public IFeatureTrackBlockViewMoniker Parent { get; set; }
        
        [DataMember]
        public ICollection<IFeatureTrackBlockViewMoniker> Children { get; set; }
        
        [DataMember]
        public IFeatureTrackBlockViewMoniker PreviousBlock { get; set; }
        
        [DataMember]
        public IFeatureTrackBlockViewMoniker NextBlock { get; set; }

        /// <summary>
        /// Gets or sets the name of the block.
        /// </summary>
        /// <value>
        /// The name of the block.
        /// </value>
        [DataMember]
        public string BlockName { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        [DataMember]
        public UndoState State { get; set; }

        /// <summary>
        /// Gets or sets the base title.
        /// </summary>
        /// <value>
        /// The base title.
        /// </value>
        [DataMember]
        public string BaseTitle { get; set; }

        /// <summary>
        /// Gets or sets the hint.
        /// </summary>
        /// <value>
        /// The hint.
        /// </value>
        [DataMember]
        public string Hint { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [DataMember]
        public IFeatureTrackBlockViewMoniker Id { get; set; }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        [DataMember]
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has error.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has error; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool HasError { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ReplayBaseData"/> is expanded.
        /// </summary>
        /// <value>
        ///   <c>true</c> if expanded; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool Expanded { get; set; }
        #endregion
        
        /// <summary>
        /// A null model leaves every property at its default and returns. Otherwise Title fills
        /// both BlockName and BaseTitle, JournalId fills Index, ViewMoniker fills Id, and ImageKey
        /// is saved in its string form.
        /// </summary>
        protected ReplayBaseData(IOblaLioFeatureTrackBlockViewModel model)
        {
            if (null == model)
            {
                return;
            }
            Parent = model.ParentId;
            Children = model.ChildrenIds;
            PreviousBlock = model.PreviousBlockId;
            NextBlock = model.NextBlockId;
            ImageKey = model.ImageKey.ToString();
            BlockName = model.Title;
            State = model.State;
            Hint = model.Hint;
            Index = model.JournalId;
            HasError = model.HasError;
            Expanded = model.Expanded;
            Id = model.ViewMoniker;
            BaseTitle = model.Title;
            ImportData = model.ImportData;
            Block = model.Block;
        }

        /// <summary>
        /// After load, bytes in _importData become a new ImportFilePersistenceData filled by
        /// LoadFromStream, and that object is registered through AddToMap. Without bytes,
        /// ImportData is left as it is.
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
                    ImportData = new ImportFilePersistenceData("");
                    ImportData.LoadFromStream(reader);
                    ScriptCommandBinaryDataManager.Instance.AddToMap(ImportData);
                }
            }
        }

        /// <summary>
        /// A null ImportData clears _importData, so bytes from an earlier save of this object are
        /// not written again; otherwise ImportData is written into a memory buffer through
        /// SaveToStream.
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
                    // The writer is flushed before ToArray so that every written byte is in the
                    // stream when the array is taken.
                    sw.Flush();
                    stream.Flush();
                    _importData = stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Asks the subclass for a model and copies the saved fields onto it. If CreateModel
        /// returns null or anything that is not a FeatureTrackBlockViewModel, nothing is copied and
        /// the call ends quietly.
        /// </summary>
        public void StartDeserialize(IFeatureTrackBlockManager manager)
        {
            FeatureTrackBlockViewModel obj = CreateModel(manager) as FeatureTrackBlockViewModel;
            if (null == obj)
            {
                return;
            }
            obj.ParentId = Parent;
            // Children is turned into a list through CollectionHelper.ToList before it is assigned
            // to ChildrenIds.
            obj.ChildrenIds = CollectionHelper.ToList(Children);
            obj.PreviousBlockId = PreviousBlock;
            obj.NextBlockId = NextBlock;
            obj.ImageKey = ImageKey;
            obj.Title = BlockName;
            obj.State = State;
            obj.Hint = Hint;
            obj.JournalId = Index;
            obj.HasError = HasError;
            obj.Expanded = Expanded;
            // Overwrites the Title set from BlockName, so BaseTitle wins: with BlockName "Cut" and
            // BaseTitle "Cut 2" the model ends with Title "Cut 2". Both came from the same
            // model.Title at save time, so they differ only if one was changed afterwards.
            obj.Title = BaseTitle;
            obj.ImportData = ImportData;
            // Every restored model starts with Loaded set to false.
            obj.Loaded = false;
        }

        /// <summary>
        /// Subclasses build the live model here; StartDeserialize copies fields onto it only when
        /// it is a FeatureTrackBlockViewModel.
        /// </summary>
        protected abstract IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager);

        /// <summary>
        /// Subclasses implement this to return the finished updateable object.
        /// </summary>
        public abstract IFeatureTrackUpdateable FinishDeserialize();
    }
}
