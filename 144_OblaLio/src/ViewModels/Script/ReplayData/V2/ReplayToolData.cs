/*
 * Serializable replay records for the tool, method and variable blocks of the feature track. Each
 * record is rebuilt in two steps. CreateModel makes a new view model from the record's Id and
 * registers it with the manager's block tracker. FinishDeserialize then restores the block and the
 * view model from saved state. Of the fields declared here, only _viewOnly is a data member; the
 * cached manager and model are not serialized.
 */
using System.Runtime.Serialization;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands.Scripting;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2;


[DataContract]
public class ReplayToolData : ReplayGroupData
{
    FeatureTrackGroupBlockViewModel _model;
    IOblaLioFeatureTrackManger _manager;
    /// <summary>
    /// Copied from the model's FromToolbox flag when the record is captured and passed to the
    /// rebuilt view model.
    /// </summary>
    [DataMember] bool _viewOnly;
    public ReplayToolData(IFeatureTrackToolBlockViewModel model) : base(model as IOblaLioFeatureTrackBlockViewModel)
    {
        _viewOnly = model.FromToolbox;
    }

    protected override IFeatureTrackUpdateable? CreateModel(IFeatureTrackBlockManager manager)
    {
        // A manager of another type gives null here, and the null-conditional chain below then
        // skips registration.
        _manager = manager as IOblaLioFeatureTrackManger;
        _model = new FeatureTrackToolBlockViewModel(_manager, Id, _viewOnly);

        _manager?.Context?.BlockTracker?.AddBlock(_model, Block);

        return _model;
    }

    public override IFeatureTrackUpdateable? FinishDeserialize()
    {
        // Requires CreateModel to have run first on this instance with an
        // IOblaLioFeatureTrackManger, because both cached fields are used without null checks. The
        // block is restored before the view model reads State.
        Block.OnDeserialize(_manager.Context);

        _model.OnDeserialize(State);
        return _model;
    }
}

[DataContract]
public class ReplayMethodData : ReplayGroupData
{
    FeatureTrackMethodBlockViewModel _model;
    IOblaLioFeatureTrackManger _manager;
    [DataMember] bool _viewOnly;
    public ReplayMethodData(IFeatureTrackBlockMethodViewModel model) : base(model as IOblaLioFeatureTrackBlockViewModel)
    {
        _viewOnly = model.FromToolbox;
    }

    /// <summary>
    /// Same two-step rebuild as ReplayToolData, but it produces a method block view model.
    /// </summary>
    protected override IFeatureTrackUpdateable? CreateModel(IFeatureTrackBlockManager manager)
    {
        _manager = manager as IOblaLioFeatureTrackManger;
        _model = new FeatureTrackMethodBlockViewModel(_manager, Id, _viewOnly);

        _manager?.Context?.BlockTracker?.AddBlock(_model, Block);

        return _model;
    }

    public override IFeatureTrackUpdateable? FinishDeserialize()
    {
        Block.OnDeserialize(_manager.Context);

        _model.OnDeserialize(State);
        return _model;
    }
}

[DataContract]
public class ReplayVariableData : ReplayBaseData
{
    FeatureTrackVariableBlockViewModel _model;
    IOblaLioFeatureTrackManger _manager;
    public ReplayVariableData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
    {
    }

    /// <summary>
    /// Unlike the tool and method records, this one passes no view-only flag to its view model, and
    /// it derives from ReplayBaseData rather than ReplayGroupData.
    /// </summary>
    protected override IFeatureTrackUpdateable? CreateModel(IFeatureTrackBlockManager manager)
    {
        _manager = manager as IOblaLioFeatureTrackManger;
        _model = new FeatureTrackVariableBlockViewModel(_manager, Id);

        _manager?.Context?.BlockTracker?.AddBlock(_model, Block);

        return _model;
    }

    public override IFeatureTrackUpdateable? FinishDeserialize()
    {
        Block.OnDeserialize(_manager.Context);

        _model.OnDeserialize(State);
        return _model;
    }
}
