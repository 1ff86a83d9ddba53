using System;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing.Properties;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
  /// <summary>
  /// A command that changes the scale attribute of a sheet view.
  /// Uses the Interaction Window to select a sheet object (like a design, drawing or annotation).
  /// </summary>
  public sealed class SetSheetScaleCommand : WindowCommand, ICommand, IJournalCommand
  {
    string scaleText;
    /// <summary>
    /// Shared by every instance; the pause only happens when no journal is running.
    /// </summary>
    static int pauseInMilliseconds = 400;

    /// <summary>
    /// Returns a value indicating whether the command object of the interaction window can be scaled and an out parameter
    /// for the scale (double), scale text (string) and scale format.
    /// </summary>
    /// <returns>True if the window's command object can be scaled</returns>
    /// <param name="window">The current interaction window</param>
    /// <param name="obj">The eval to get the scale for</param>
    /// <param name="scale">The eval's scale if found</param>
    /// <param name="scaleText">The scale's text</param>
    /// <param name="scaleFormat">The scale's format for the scale text</param>
    public static bool WindowObjectHasModifiableScale( IInteractionWindow window, out IEvaluation obj, out double scale, out string scaleText, out IScaleFormat scaleFormat )
    {
      IHasModifiableViewScale hasScale;

      // delegate...
      return WindowObjectHasModifiableScale( window, out obj, out scale, out scaleText, out scaleFormat, out hasScale );
    }

    /// <summary>
    /// Returns a value indicating whether the command object of the interaction window can be scaled and an out parameter
    /// for the scale (double), scale text (string) and scale format.
    /// </summary>
    /// <returns>True if the window's command object can be scaled</returns>
    /// <param name="window">The current interaction window</param>
    /// <param name="obj">The eval to get the scale for</param>
    /// <param name="scale">The eval's scale if found</param>
    /// <param name="scaleText">The scale's text</param>
    /// <param name="scaleFormat">The scale's format for the scale text</param>
    /// <param name="hasScale">The eval's HasModifiableViewScale object</param>
    public static bool WindowObjectHasModifiableScale(IInteractionWindow window, out IEvaluation obj, out double scale, out string scaleText, out IScaleFormat scaleFormat, out IHasModifiableViewScale hasScale)
    {
      // get the view...
      obj = window == null || !window.IsComplete ? null : window.Object;
      if (obj == null)
      {
        // On failure every out value gets a neutral default, with scale 1 and empty text, so
        // callers may read them without checking.
        scale = 1;
        scaleText = string.Empty;
        scaleFormat = null;
        hasScale = null;
        return false;
      }

      // can it be scaled?
      if (!ScaleHelper.HasModifiableViewScale(obj, out scale, out scaleText, out scaleFormat, out hasScale))
      {
        // Cleared so a caller never gets back an object that cannot be scaled.
        obj = null;
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns a value indicating whether the command object of the interaction window can be scaled and an out parameter for the view.
    /// </summary>
    /// <returns>True if the window's command subject can be scaled.</returns>
    public static bool WindowObjectHasModifiableScale(IInteractionWindow window, out IEvaluation obj)
    {
      double scale;
      string scaleText;
      IScaleFormat scaleFormat;

      // delegate...
      return WindowObjectHasModifiableScale(window, out obj, out scale, out scaleText, out scaleFormat);
    }


    static IHasModifiableViewScale DemandModifiableViewScaleFromWindow(IInteractionWindow window)
    {
      IEvalSpace obj = window == null || !window.IsComplete ? null : window.Object;
      if (obj == null)
        throw new NullReferenceException();

      return ScaleHelper.DemandModifiableViewScale((IEvaluation)obj);
    }
  

    /// <summary>
    /// A static version of the command for easy use in C# programs and journals
    /// </summary>
    /// <param name="window">The current interaction window</param>
    /// <param name="scaleText">The new text for the scale</param>
    public static bool Execute( IInteractionWindow window, string scaleText )
    {
      return Session.Current.ExecuteCommand( new SetSheetScaleCommand( window, scaleText ) );
    }

    /// <summary>
    /// Creates a SetSheetScaleCommand
    /// </summary>
    /// <param name="window">The interaction window</param>
    /// <param name="scaleText">The text representation of the new scale</param>
    public SetSheetScaleCommand( IInteractionWindow window, string scaleText )
      : base( window )
    {
      this.scaleText = scaleText;
    }

    internal static string GetCommandName<T>(T sheetScale)
    {
      // Used for the command name, so both the outer command and its inner steps show the
      // requested scale text.
      return string.Format(Resources.ChangeSheetScaleFormatString, sheetScale);
    }

    /// <summary>
    /// The name of this command.
    /// </summary>
    public string Name
    {
      get
      {
        return GetCommandName(scaleText);
      }
    }

    /// <summary>
    /// Prepares this command.
    /// </summary>
    public void Prepare()
    {
    }

    /// <summary>
    /// Applies this command.
    /// </summary>
    public void Apply()
    {
      // Checked before anything is read or changed, so a null scale text leaves the sheet
      // untouched.
      Argument.IsNotNull( "scaleText", scaleText );
     
      double modelScaleBefore = 1.0;
      IScaledDetailSettings settings = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>( Window.Object );
      if ( settings != null )
      {
        // With no scaled settings the old scale counts as 1, so the ratio used below is still
        // defined.
        modelScaleBefore = settings.Scale;
      }

      try
      {
        // update the scale
        IHasModifiableViewScale modifiableScale = DemandModifiableViewScaleFromWindow( Window );
        // The scale text is applied first; the effective scale is then read again because the text
        // alone does not give the number.
        Session.Current.ExecuteCommand(Name, 
          new OblaLio.Task(() => modifiableScale.ScaleText = scaleText ) );

        // calculate the...
        double modelScaleAfter = 1.0;
        settings = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>( Window.Object );
        if ( settings != null )
        {
          modelScaleAfter = settings.Scale;
        }

        // ...model scale
        if ( !Accuracy.EqualDoubles( modelScaleBefore, modelScaleAfter ) )
        {
          // if the object is a 3D part and the user preference is active, we will use different scaling logic
          bool adjustViewProjection = true;

          if ( Window.Object is IPart && IncubatorOptions.Default.PreserveTextAppearanceWhenChanging3DViewScale )
          {
            // Ratio after over before; going from 0.5 to 1.0 multiplies view-space values by 2,
            // which keeps annotation text the same size on screen.
            Session.Current.ExecuteCommand(Name, (OblaLio.Task) (() => OblaLio.Annotations.AnnotationHelper.ScaleViewSpaceValuesRecursive( Window.Object, modelScaleAfter / modelScaleBefore )));

            adjustViewProjection = false;
          }

          // default treatment for previously serialized 3D parts and all drawing views
          if ( adjustViewProjection )
          {
            // scale all views to the new scale relative to the old scale
            SetViewProjectionCommand.Execute( Window.SelectedView, Matrix.CreateScale( modelScaleAfter / modelScaleBefore ) * Window.SelectedView.Projection, false, false );
          }

          // update
          Window.UpdateScenes();
          Window.ActiveView.Update();

          //make it linger so the user can see the functioning of the new scale
          if ( !Session.Current.IsJournalRunning )
            System.Threading.Thread.Sleep(pauseInMilliseconds);

          // ...scale the views back
          if ( adjustViewProjection )
          {
            // The inverse ratio restores the projection shown before; with before 1.0 and after
            // 2.0 it multiplies by 0.5.
            SetViewProjectionCommand.Execute( Window.SelectedView, Matrix.CreateScale( modelScaleBefore / modelScaleAfter ) * Window.SelectedView.Projection, false, true );
          }
        }
      }
      catch ( FormatException e )
      {
        // A scale text that cannot be parsed surfaces as a command error that keeps the parser's
        // message.
        throw CommandException.Create( e.Message );
      }
    }

    /// <summary>
    /// Performs any cleanup after the Undo handler completes.
    /// </summary>
    public void Complete()
    {
    }

    /// <summary>
    /// Rolls back any changes made by this command.
    /// </summary>
    public void Finally(bool succeeded)
    {
    }

    #region IJournalCommand Members

    /// <summary>
    /// Gets a text signature from the command's parameters
    /// </summary>
    public string Signature
    {
      // Null text gives an empty signature, so a journal entry can still be written.
      get { return scaleText ?? string.Empty; }
    }

    /// <summary>
    /// in the unusual circumstance that it runs twice (re-run Journal from menu)
    /// then it has to be that it succeeds each time.
    /// </summary>
    public bool IsJournaledBeforeExecuted
    {
      // Returns true; the command is journaled before it runs.
      get { return true; }
    }
    #endregion
  }
}
