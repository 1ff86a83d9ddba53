/*
 * View model for the start block of a feature track: it cannot be dragged or parameterized and
 * shows the BlockStart title with the "HomeIcon" image. A run with a successful block result
 * records its model state with the undo step, marks the block complete and passes the state change
 * on to the next flattened block. When that happens on creation, it also updates the undo state
 * and resets the tracked document objects. Legacy mode sets JournalId to 0 and replaces the
 * options with one built by the scripting context.
 */
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using OblaLio.ViewModels.Script.ReplayData.V2;
using System;
using System.IO;

namespace Melmedex.HistoryTracking.ViewModels
{
  internal sealed class FeatureTrackStartBlockViewModel 
    : FeatureTrackRecordedBlockViewModel, IOblaLioStartBlockViewModel
    , IStartBlockViewModel
  {
    public FeatureTrackStartBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      , bool legacyNumber
      )
      : base( manager, moniker, legacyNumber )
    {
      Title = Melmedex.HistoryTracking.Properties.Resources.BlockStart;
      ImageKey = "HomeIcon";

      // With journal feature-track version 1 the id is forced to 0, as SetLegacy does, but the
      // options are left as they are.
      if ( Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 )
      {
        JournalId = 0;
      }

      IsParameterizable = false;
    }

    /// <summary>
    /// Reads always return BlockScriptState. The assignment in ProcessStateChange goes to the
    /// inherited setter.
    /// </summary>
    public override string ScriptState
    {
      get { return BlockScriptState; }
    }

    public override IFeatureTrackPersistenceData CreatePersistenceDataData()
    {
      return new ReplayStartData( this );
    }

    /// <summary>
    /// Null when Block is not an IScriptBlock. Otherwise it is the block's "FileName" parameter,
    /// which InitializeParameters tests.
    /// </summary>
    public string FilePath
    {
      get
      {
        return ( Block as IScriptBlock )
          ?.__GetParameter<string>( FeatureTrackManager.Context, "FileName" );
      }
    }

    public override bool CanDrag
    {
      get { return false; }
      // The setter discards values, so the start block stays fixed at the head of the track.
      set { }
    }

    public override bool ShowDragButton
    {
      get { return false; }
      set { }
    }

    public IReplayState StartState { get; set; }

    public void SetLegacy()
    {
      JournalId = 0;
      InitializeOptionsLegacy();
    }

    public override bool CompleteInitialize()
    {
      // Turns tracking off on the block before base initialization runs. A null Block skips this
      // step.
      if ( ( Block as IReadonlyScriptBlock ) is IReadonlyScriptBlock block )
      {
        block.__TrackingEnabled = false;
      }

      return base.CompleteInitialize();
    }

    public void OnLoad()
    {
      // Passes onCreate as true, so a successful result here also runs UpdateAfterRun. Any import
      // update error is shown only after that.
      OnRunComplete( new EmptyFeatureTrackUndoStep( true ), new EmptyFeatureTrackUndoStep( true ), true );

      if ( !string.IsNullOrEmpty( ImportData?.UpdateError ) )
      {
        SetError( ImportData.UpdateError );
      }
    }

    public override void OnRunComplete(
      IFeatureTrackUndoStep tempStep
      , IFeatureTrackUndoStep undoStep
      , bool onCreate
      )
    {
      // Without a successful block result nothing changes: the block is not marked complete and no
      // state is passed on.
      if ( ( Block as IScriptBlock ) is IScriptBlock scriptBlock
           && scriptBlock.__Result is IBlockResult result
           && result.Success )
      {
        StateUndoStep = new Tuple<string, IFeatureTrackUndoStep>(
          ModelState,
          undoStep
        );

        Complete = true;
        OnStateChange( true );

        // On later runs the state is still propagated through OnStateChange, but UpdateAfterRun is
        // skipped.
        if ( !onCreate )
        {
          return;
        }

        UpdateAfterRun();
      }
    }

    public override void UpdateAfterRun()
    {
      GetUndoState().UpdateModel( ScriptState, true );
      DocumentState = new ScriptObjectTracker<IEvaluation>( null );
    }

    protected override void BlockOnExecuteStarted(
      object sender
      , IFeatureTrackExecutingContext e
      )
    {
      base.BlockOnExecuteStarted( sender, e );
      // The start block runs on an empty set of tracked document objects.
      e.SetState( ScriptState, new ScriptObjectTracker<IEvaluation>( null ) );
    }

    protected override void InitializeParameters()
    {
      // Example: with no ImportData, "a.SCDOC" or "b.dsco" skips base initialization, since the
      // check ignores case. "c.txt" runs it, and a null FilePath skips it.
      if ( ImportData != null
           || ( FilePath != null
                && !Path.GetExtension( FilePath ).Equals( ".scdoc"
                  , System.StringComparison.InvariantCultureIgnoreCase
                )
                && !Path.GetExtension( FilePath ).Equals( ".dsco"
                  , System.StringComparison.InvariantCultureIgnoreCase
                )
              )
         )
      {
        base.InitializeParameters();
      }
    }

    public override void OnStateChange( bool signalNext )
    {
      // A null Block leaves state, refresh and error flags untouched.
      if ( Block == null )
      {
        return;
      }

      ProcessStateChange( signalNext );

      // Error and warning flags are cleared only after the state has been passed on.
      Refresh( false );
      HasError = false;
      HasWarning = false;
    }

    public override void ProcessStateChange( bool signalNext )
    {
      ScriptState = BlockScriptState;

      if ( !signalNext )
      {
        return;
      }

      IFeatureTrackBlockViewModel nextBlock =
        this.GetNextBlockFlattened( true, false );

      // A next block of this interface gets only ProcessStateChange, so it is not refreshed
      // through OnStateChange. Any other next block gets OnStateChange, and with no next block
      // nothing happens.
      if ( nextBlock is IOblaLioFeatureTrackBlockViewModel featureTrackBlock )
      {
        featureTrackBlock.ProcessStateChange( true );
      }
      else
      {
        nextBlock?.OnStateChange( true );
      }
    }

    private void InitializeOptionsLegacy()
    {
      // All existing options are dropped and replaced by the single one built for the current
      // JournalId.
      Options.Clear();
      Options.Add(
        (Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel)Session.Current.ScriptingContext.InitializeStartBlockLegacy( JournalId, this )
      );
    }
  }
}
