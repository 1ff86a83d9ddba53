namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Numeric;
  using OblaLio.Geometry;
  using OblaLio.UserInterface;
  using OblaLio.Properties;

  /// <summary>
  /// This class defines methods for working with dimension text.
  /// </summary>
  public static class DimensionTextHelper
  {
    /// <summary>
    /// Gets the <see cref="OblaLio.Numeric.IUnits" /> in which the provided <see cref="OblaLio.TextReference"/> is being displayed.
    /// </summary>
    /// <param name="textReference">The text reference whose units are being determined.</param>
    /// <param name="units">The primary <see cref="OblaLio.Numeric.IUnits" /> in which the <paramref name="textReference" /> is being displayed.</param>
    /// <param name="secondaryUnits">The <see cref="OblaLio.Numeric.IUnits" /> in which the secondary values for <paramref name="textReference" /> is being displayed.</param>
    public static void GetDimensionDisplayUnits(this TextReference textReference, out IUnits units, out IUnits secondaryUnits)
    {
      units = null;
      secondaryUnits = null;

      if (textReference == null)
      {
        // A null reference yields the default units rather than null outputs.
        units = OblaLio.Numeric.Units.Default;
        secondaryUnits = OblaLio.Numeric.Units.DefaultSecondary;
      }
      else
      {
        // Only the parent evaluation is given, so units come from its document or from the
        // defaults, never from a dimension.
        DimensionTextHelper.GetDimensionDisplayUnits(null, textReference.ParentEvaluation, out units, out secondaryUnits);
      }
    }


    /// <summary>
    /// Determine what <see cref="IUnits"/> are being used to display a given dimension.
    /// </summary>
    /// <param name="dim">The <see cref="IDimension" /> whose dimension text units are being determined.</param>
    /// <param name="displayEval">The evaluation whose document units should be used for display purposes, if <paramref name="dim"/> could not otherwise be used.</param>
    /// <param name="primaryUnits">The primary <see cref="IUnits"/> in which the given <paramref name="dim"/> should be displayed.</param>
    /// <param name="secondaryUnits">The <see cref="IUnits"/> in which the secondary text of the given <paramref name="dim"/> should be displayed.</param>
    public static void GetDimensionDisplayUnits(IDimension dim, IEvaluation displayEval, out IUnits primaryUnits, out IUnits secondaryUnits)
    {
      IUnits alternateUnits;
      GetDimensionDisplayUnits(dim, displayEval, out primaryUnits, out alternateUnits, out secondaryUnits);
    }

    /// <summary>
    /// Determine what <see cref="IUnits"/> are being used to display a given dimension.
    /// </summary>
    /// <param name="dim">The <see cref="IDimension" /> whose dimension text units are being determined.</param>
    /// <param name="displayEval">The evaluation whose document units should be used for display purposes, if <paramref name="dim"/> could not otherwise be used.</param>
    /// <param name="primaryUnits">The primary <see cref="IUnits"/> in which the given <paramref name="dim"/> should be displayed.</param>
    /// <param name="secondaryUnits">The <see cref="IUnits"/> in which the secondary text of the given <paramref name="dim"/> should be displayed.</param>
    /// <param name="alternateUnits">The <see cref="IUnits"/> in which the alternate text of the given <paramref name="dim"/> should be displayed.</param>
    public static void GetDimensionDisplayUnits(
                        IDimension dim,
                        IEvaluation displayEval,
                        out IUnits primaryUnits,
                        out IUnits alternateUnits,
                        out IUnits secondaryUnits)
    {
      // All three outputs are cleared first, so every path leaves them in a defined state before
      // the fallbacks fill them.
      primaryUnits = null;
      secondaryUnits = null;
      alternateUnits = null;

      /* In priority order, we use:
       *    * the units from the display evaluation's document, if it exists
       *    * the units in effect for the given dimension
       *    * the default units for a dimension
       *  For higher priority sources, it's possible that some of the units are not set
       *  (they fall through to the next source), which means that there can be units
       *  mixed from different sources.
       */
      if (displayEval != null)
      {
        primaryUnits = displayEval.GetUnits();
        secondaryUnits = DocumentUnitHelper.GetUnitsSecondary(displayEval);
        alternateUnits = DocumentUnitHelper.GetAlternateUnits(displayEval);

        // The method returns early only when a source supplies all three units, or supplies
        // primary units with no secondary units. A source that gives secondary units without
        // primary units falls through to the next source. Its secondary and alternate units are
        // then overwritten, since the next source reassigns all three.
        if (primaryUnits != null && secondaryUnits != null && alternateUnits != null)
          return;

        if (alternateUnits == null)
          alternateUnits = OblaLio.Numeric.Units.Alternate;

        if (primaryUnits != null && secondaryUnits == null)
        {
          // When secondary units are missing, they mirror the primary units instead of taking the
          // default secondary units.
          secondaryUnits = primaryUnits;
          return;
        }
      }

      if (dim != null)
      {
        primaryUnits = dim.GetUnits();
        secondaryUnits = DocumentUnitHelper.GetUnitsSecondary(dim);
        alternateUnits = DocumentUnitHelper.GetAlternateUnits(dim);

        if (primaryUnits != null && secondaryUnits != null && alternateUnits != null)
          return;

        if (alternateUnits == null)
          alternateUnits = OblaLio.Numeric.Units.Alternate;

        if (primaryUnits != null && secondaryUnits == null)
        {
          secondaryUnits = primaryUnits;
          return;
        }
      }

      // This is the final fallback. It replaces all three outputs, including any alternate units
      // set by an earlier source.
      primaryUnits = OblaLio.Numeric.Units.Default;
      secondaryUnits = OblaLio.Numeric.Units.DefaultSecondary;
      alternateUnits = OblaLio.Numeric.Units.Alternate;
    }


    /// <summary>
    /// Determines if the specified annotation is a dimension text note by checking to see if it has its text is attached to a <see cref="OblaLio.IDimensionPresentation"/> <see cref="OblaLio.INote.LeaderCurve"/>.
    /// </summary>
    /// <param name="annotation">The annotation that will be checked to determine if is a dimension text note.</param>
    /// <returns><c>True</c> if the specified annotation is a dimension text note, otherwise <c>False</c>.</returns>
    public static bool IsDimensionTextNote(IAnnotation annotation)
    {
      if (annotation == null)
        return false;

      IDimensionPresentation dimPresentationEval;
      return TryGetAttachedLeaderCurve(annotation, out dimPresentationEval);
    }

    /// <summary>
    /// Returns the <see cref="OblaLio.IDimensionPresentation"/> <see cref="OblaLio.INote.LeaderCurve"/> that the specified <see cref="OblaLio.INote"/> is attached to.
    /// </summary>
    /// <param name="note">The note from which to get the <see cref="OblaLio.INote.LeaderCurve"/>.</param>
    /// <returns>A <see cref="OblaLio.IDimensionPresentation"/> if the note is attached to one, otherwise <c>null</c>.</returns>
    public static IDimensionPresentation GetPresentationFromNote(INote note)
    {
      IDimensionPresentation dimPresentationEval;
      return TryGetAttachedLeaderCurve(note, out dimPresentationEval) ? dimPresentationEval : null;
    }

    /// <summary>
    /// Puts a dimension note's stored left or right shoulder on the side of the text nearer the
    /// point where the note meets its dimension curve, the side the default shoulder takes
    /// (PlanarDimensionDisplayHelper.GetCurrentShoulderData); the shoulder length is kept. A note
    /// with no stored shoulder, or with one placed otherwise, is left as it is.
    /// </summary>
    public static void SortShoulders(this INote note)
    {
      IDimensionCurveNoteFrame frame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
      if (frame == null || frame.ShoulderData == null)
        return;

      DimensionShoulderData shoulderData = frame.ShoulderData.Value;
      if (shoulderData.Position != DimensionShoulderPosition.Left && shoulderData.Position != DimensionShoulderPosition.Right)
        return;

      Point3D pointOnCurve;
      if (!frame.TryGetPointOnCurve(note, out pointOnCurve))
        return;

      Point3D? leftShoulderPoint, centerShoulderPoint, rightShoulderPoint;
      PlanarDimensionDisplayHelper.GetShoulderPoints(note, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
      if (leftShoulderPoint == null || rightShoulderPoint == null)
        return;

      DimensionShoulderPosition nearerSide = (pointOnCurve - leftShoulderPoint.Value).Magnitude > (pointOnCurve - rightShoulderPoint.Value).Magnitude
        ? DimensionShoulderPosition.Right
        : DimensionShoulderPosition.Left;
      if (nearerSide != shoulderData.Position)
        note.EvaluatedFrame = frame.CreateModifiedCopy(new DimensionShoulderData(nearerSide, shoulderData.Length));
    }

    /// <summary>
    /// Gets whether a given note iis attached to a dimension's general textplane and both the note text and dimension shoulders are horizontal.
    /// </summary>
    public static bool CanDragShoulder(INote note)
    {
      IDimensionPresentation presentation = GetPresentationFromNote(note);

      if (presentation == null)
        return false;

      IDimension dimension = presentation.Dimension;

      if (dimension == null)
        return false;

      // Ordinate dimensions never allow shoulder dragging.
      if (dimension is IOrdinateDimension)
        return false;

      IDetailSettings dimTextSettings = note.GetSettings();
      // If text is not forced horizontal for this kind of dimension, the detail setting can still
      // make it horizontal. Either one is enough.
      bool dimTextIsHorizontal = note.EnforceHorizontalDimensionText((dimension is ILinearDimension));
      if (!dimTextIsHorizontal)
        dimTextIsHorizontal = dimTextSettings.DimensionTextIsHorizontal;
      if (!dimTextIsHorizontal)
        return false;

      Point3D? dimPoint1;
      Point3D? dimPoint2;
      Point3D? textPoint;
      PlanarDimensionDisplayHelper.GetShoulderPoints(note, dimTextSettings, out dimPoint1, out textPoint, out dimPoint2);

      // Both dimension shoulder points are needed. The text point is not checked.
      if (!dimPoint1.HasValue || !dimPoint2.HasValue)
        return false;

      IDimensionCurveNoteFrame frame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
      if (frame == null)
        return false;

      return frame.CanDragShoulder(note, dimPoint1.Value, dimPoint2.Value);
    }


    /// <summary>
    /// Creates a note that displays dimension text on a <see cref="IDimensionPresentation"/>'s <see cref="INote.DimensionCurve"/>.
    /// </summary>
    /// <param name="dimPresentation">The dimension presentation on which the note will be created.</param>
    /// <param name="param">The param on the presentation that the note will be attached.</param>
    /// <param name="defaultTextProperties">The default text styling that the text for the created note should use.</param>
    public static INote CreateDimensionTextNote(IDimensionPresentation dimPresentation, double? param, ITextParagraphProperties defaultTextProperties)
    {
      Argument.IsNotNull("dimPresentation", dimPresentation);
      Argument.IsNotNull("dimension", dimPresentation.Dimension);

      IEvaluation parent = null;

      // The note is parented either to the dimension itself or to the presentation. When it goes
      // to the dimension, notes still under the presentation's definition are moved there first,
      // so existing text notes end up under the same parent as the new one.
      bool shoulCreateInDimension = DimensionTextReference.ShouldCreateDimensionTextInDimension(dimPresentation);

      if (shoulCreateInDimension)
      {
        parent = dimPresentation.Dimension;
        AnnotationUpgradeHelper.TryMoveNotesFromDimensionPresentationToDimension(
                  Collections.EmptyDictionary<Guid, int>.Default,
                  dimPresentation.Context.Document,
                  dimPresentation.Definition.GetChildren<IDefinition>());
      }
      else
        parent = dimPresentation;

      INote staticNote = Note.Create(parent, defaultTextProperties);

      INote masterNote = staticNote.GetMaster();
      IDimensionPresentation masterPresentation = dimPresentation.GetMaster();

      // The frame is set on the master note and the master presentation. A null param attaches the
      // text at 0.5 on the leader curve.
      masterNote.EvaluatedFrame = new LeaderCurveNoteFrame(masterNote, masterPresentation,
                                                          new SymmetricIntervalOffset(param != null ? param.Value : 0.5));
      // Add an expando reference with no text.
      EmbeddedDimensionTextReference.CreateDimensionTextReference(masterPresentation.Dimension, masterNote, -1);
      // The presentation is updated before the redline text is added and before its implicit
      // children are searched below. The implicit note for a dimension-parented note is looked for
      // among those children.
      dimPresentation.Update();

      TryAddEmbeddedRedlineVersionValue(masterNote);

      var textNote = staticNote;
      // When the note lives in the dimension, the caller gets the presentation's implicit note
      // that wraps it, if one is found. Otherwise the note itself is returned.
      if (shoulCreateInDimension)
      {
        foreach (var module in dimPresentation.GetChildren<IImplicitNote>())
        {
          if (module.OriginalNote.Equals(staticNote)) { textNote = module; break; }
        }
      }

      return textNote;
    }


    /// <summary>
    /// Creates a note that displays dimension text on a <see cref="IDimensionPresentation"/>'s <see cref="INote.DimensionCurve"/>.
    /// </summary>
    /// <param name="dimPresentation">The dimension presentation on which the note will be created.</param>
    /// <param name="param">The param on the presentation that the note will be attached.</param>
    public static INote CreateDimensionTextNote(IDimensionPresentation dimPresentation, double? param = null)
    {
      return CreateDimensionTextNote(dimPresentation, param, null);
    }

    /// <summary>
    /// Gets whether the specified note already has embedded dimension text that reflects the dimension's old geometry in a non-RedlineVersion.
    /// </summary>
    /// <returns>True if the note has embedded dimension text, otherwise False</returns>
    public static bool HasEmbeddedRedlineVersionValue(INote note)
    {
      if (note == null)
        return false;

      return HasEmbeddedRedlineVersionValue(note.NoteText);
    }

    private static bool HasEmbeddedRedlineVersionValue(IText text)
    {
      if (text == null)
        return false;

      foreach (IReferenceTextRun textRun in text.WalkTextRuns<IReferenceTextRun>(null))
      {
        if (textRun.TextReference is RedlineDimensionTextReference)
          return true;
      }

      return false;
    }


    /// <summary>
    /// Attempts to either add embedded dimension text that reflects the dimension's old geometry to a note's <see cref="INote.NoteText"/>, if the note doesn't already have embedded dimension text from a non-RedlineVersion.
    /// </summary>
    /// <param name="note">The note to check for embedded dimension text.</param>
    /// <returns>True if the embedded dimension text is added, otherwise False</returns>
    public static bool TryAddEmbeddedRedlineVersionValue(INote note)
    {
      Argument.IsNotNull("note", note);

      // If old-value text is already present, nothing is added, so repeated calls insert it only
      // once.
      if (HasEmbeddedRedlineVersionValue(note))
        return false;

      IDimension dimension;
      if (!DimensionHelper.TryGetDimension(note, out dimension))
        return false;

      if (dimension == null)
        return false;

      if (!dimension.IsValid)
        return false;

      // Old-value text is added only to dimensions that sit under a redline part and have valid
      // old geometry.
      if (dimension.GetParent<IRedlinePart>() == null)
        return false;

      IDimensionGeometryData oldData = RedlineDimensionTextReference.CalculateOldGeometry(dimension);
      if (oldData == null || !oldData.IsValid)
      {
        return false;
      }

      // Find the root note for this dimension. That's the one that we will use to track changed versus
      // unchanged text.
      while (note is IImplicitNoteBase)
      {
        INote owner = ((IImplicitNoteBase)note).OriginalNote;
        if (owner == null)
          break;
        note = owner;
      }

      // Backup is taken before the text is changed.
      note.Backup();
      IText noteText = note.NoteText;

      // The prefix goes on a new line after the existing text, and the reference to the old value
      // follows it.
      noteText.InsertText(-1, "\n" + Resources.RedlineOldValuePrefix);
      EmbeddedRedLineDimensionTextReference.CreateDimensionTextReference(dimension, noteText, -1);
      // The parent is updated so dependent presentations pick up the changed text.
      note.Parent.Update();

      return true;
    }

    /// <summary>
    /// Gets the <see cref="IDimensionPresentation"/> <see cref="INote.LeaderCurve"/> from a note (if it has one).
    /// </summary>
    /// <param name="annotation">The annotation used to attempt to get the <see cref="IDimensionPresentation"/>.</param>
    /// <param name="dimPresentationEval">The <see cref="IDimensionPresentation"/> <see cref="INote.LeaderCurve"/> of the note.</param>
    /// <returns><c>True</c> if the note has a <see cref="IDimensionPresentation"/> <see cref="INote.LeaderCurve"/>, otherwise <c>false</c>.</returns>
    public static bool TryGetAttachedLeaderCurve(IAnnotation annotation, out IDimensionPresentation dimPresentationEval)
    {
      dimPresentationEval = null;

      if (annotation == null)
        return false;

      // Any annotation whose parent chain has a dimension presentation counts as attached,
      // whatever its type.
      dimPresentationEval = annotation.GetParent<IDimensionPresentation>();
      return dimPresentationEval != null;
    }

    /// <summary>
    /// Gets if <see cref="IDimension"/> is a candidate for a thread designation.
    /// </summary>
    /// <returns><c>True</c> if the <see cref="IDimension"/> is a candidate for a thread designation, otherwise <c>false</c>.</returns>
    public static bool IsPossibleThreadDesignation(IDimension dim)
    {
      // Any failure while querying a deleted or invalid dimension is reported as no thread
      // designation, never as an exception.
      try
      {
        var diameterDimension = dim as IDiameterDimension;
        if (diameterDimension == null)
          return false;

        return diameterDimension.IsPossibleThreadDesignation;
      }
      catch (EvaluationDeletedException) { }
      catch (Exception) { }

      return false;
    }

    /// <summary>
    /// Gets a thread designation for an <see cref="IDimension"/> that's determined by the <see cref="INominalThread"/> that's the closest to the dimension within a certain tolerance.
    /// </summary>
    /// <param name="dim">The <see cref="IDimension"/> to get the thread designation for.</param>
    /// <param name="nomThread">The <see cref="INominalThread"/>, if any, whose <see cref="OblaLio.INominalThread.Designations"/> is the one the <paramref name="designation"/> was chosen from.</param>
    /// <param name="designation">The designation from the <paramref name="nomThread"/> that is closest to the <paramref name="dim"/>.</param>
    /// <returns><c>True</c> if a thread designation was found for <paramref name="dim"/>, otherwise <c>false</c></returns>
    public static bool GetPossibleDimensionThreadDesignation(IDimension dim, out INominalThread nomThread, out string designation)
    {
      try
      {
        var diameterDimension = dim as IDiameterDimension;
        if (diameterDimension == null)
          return TryGetHelper.Failed(out nomThread, out designation);

        return diameterDimension.GetPossibleDimensionThreadDesignation(out nomThread, out designation);
      }
      catch (EvaluationDeletedException) { }
      catch (Exception) { }

      return TryGetHelper.Failed(out nomThread, out designation);
    }


    /// <summary>
    /// Gets a thread designation for an <see cref="IDimension"/> that's determined by the <see cref="INominalThread"/> that's the closest to the dimension within a certain tolerance.
    /// </summary>
    /// <param name="dim">The <see cref="IDimension"/> to get the thread designation for.</param>
    /// <param name="displayEval">The evaluation whose document settings should be used for display purposes, such as the thread designation text option and dimension tolerance type used to resolve the designation text.</param>
    /// <param name="designation">The designation that is closest to the <paramref name="dim"/>.</param>
    /// <returns><c>True</c> if a thread designation was found for <paramref name="dim"/>, otherwise <c>false</c></returns>
    public static bool GetDimensionThreadDesignation(IDimension dim, IEvaluation displayEval, out string designation)
    {
      try
      {
        // Non-diameter dimensions fail before displayEval is used. displayEval is needed past this
        // point, and a null value ends up in the catch as a failed lookup.
        if (!(dim is IDiameterDimension))
          return TryGetHelper.Failed(out designation);

        IUnits units;
        IUnits secondaryUnits;
        GetDimensionDisplayUnits(dim, displayEval, out units, out secondaryUnits);
        IDetailSettings dimensionDetail = displayEval.GetSettings();
        // The tolerance type is normalised by GetToleranceTypeForProperties before it is
        // passed here.
        return GetDimensionThreadDesignation(dim, dimensionDetail.ThreadDiameterDimensionDesignationTextOption, units, GetToleranceTypeForProperties(dim), out designation);
      }
      catch (EvaluationDeletedException) { }
      catch (Exception) { }

      return TryGetHelper.Failed(out designation);
    }

    /// <summary>
    /// Gets a thread designation for an <see cref="IDimension"/> that's determined by the <see cref="INominalThread"/> that's the closest to the dimension within a certain tolerance.
    /// </summary>
    /// <param name="dim">The <see cref="IDimension"/> to get the thread designation for.</param>
    /// <param name="std">The text option used to determine if Min., Max., or both Min. and Max. versions of the designation are allowed to be used, and which one should be preferred if only one can be used.</param>
    /// <param name="units">The units the the dimension is being worked with.</param>
    /// <param name="tolType">The dimension tolerance type used to determine the nominal value for the thread (since there are multiple nominal diameters for a thread, depending on its <see cref="DimensionToleranceType"/>).</param>
    /// <param name="designation">The designation that is closest to the <paramref name="dim"/>.</param>
    /// <returns><c>True</c> if a thread designation was found for <paramref name="dim"/>, otherwise <c>false</c></returns>
    public static bool GetDimensionThreadDesignation(IDimension dim, ThreadDiameterDimensionDesignationTextOption std, IUnits units, DimensionToleranceType tolType, out string designation)
    {
      INominalThread nomThread;
      return GetDimensionThreadDesignation(dim, std, units, tolType, out nomThread, out designation);
    }

    /// <summary>
    /// Gets a thread designation for an <see cref="IDimension"/> that's determined by the <see cref="INominalThread"/> that's the closest to the dimension within a certain tolerance.
    /// </summary>
    /// <param name="dim">The <see cref="IDimension"/> to get the thread designation for.</param>
    /// <param name="std">The text option used to determine if Min., Max., or both Min. and Max. versions of the designation are allowed to be used, and which one should be preferred if only one can be used.</param>
    /// <param name="units">The units the the dimension is being worked with.</param>
    /// <param name="tolType">The dimension tolerance type used to determine the nominal value for the thread (since there are multiple nominal diameters for a thread, depending on its <see cref="DimensionToleranceType"/>).</param>
    /// <param name="nomThread">The <see cref="INominalThread"/>, if any, whose <see cref="OblaLio.INominalThread.Designations"/> is the one the <paramref name="designation"/> was chosen from.</param>
    /// <param name="designation">The designation from the <paramref name="nomThread"/> that is closest to the <paramref name="dim"/>.</param>
    /// <returns><c>True</c> if a thread designation was found for <paramref name="dim"/>, otherwise <c>false</c></returns>
    public static bool GetDimensionThreadDesignation(IDimension dim, ThreadDiameterDimensionDesignationTextOption std, IUnits units, DimensionToleranceType tolType, out INominalThread nomThread, out string designation)
    {
      try
      {
        var diameterDimension = dim as IDiameterDimension;
        if (diameterDimension == null)
          return TryGetHelper.Failed(out nomThread, out designation);

        return diameterDimension.GetDimensionThreadDesignation(std, units, tolType, out nomThread, out designation);
      }
      catch (EvaluationDeletedException) { }
      catch (Exception) { }

      return TryGetHelper.Failed(out nomThread, out designation);
    }


    /// <summary>
    /// Gets the <see cref="DimensionToleranceType"/> that should be used when determining the nominal value of a thread.
    /// </summary>
    /// <param name="dim">The dimension from whose type and value the tolerance type should be determined.</param>
    /// <remarks>
    /// This method is used is determining what the nominal value of a thread is (because that value can change depending on its tolerance type).
    /// </remarks>
    public static DimensionToleranceType GetToleranceTypeForProperties(IDimension dim)
    {
      if (dim == null)
        return DimensionToleranceType.None;

      // This throws if dim is non-null but its Tolerance is null.
      return GetToleranceTypeForProperties(dim.Tolerance.Type);
    }

    /// <summary>
    /// Converts <see cref="DimensionToleranceType"/> that should be used when determining the nominal value of a thread.
    /// </summary>
    /// <remarks>
    /// This method is used is determining what the nominal value of a thread is (because that value can change depending on its tolerance type).
    /// </remarks>
    public static DimensionToleranceType GetToleranceTypeForProperties(DimensionToleranceType tolType)
    {
      // For thread nominal lookup, having no tolerance, or any limits style other than plain
      // Limits, is treated as Limits. Every other type passes through unchanged.
      switch (tolType)
      {
        case DimensionToleranceType.None:
        case DimensionToleranceType.LimitsWithNominalValueBound:
        case DimensionToleranceType.LimitsWithNominalValueNotBoundAndNominalValueAsJustification:
        case DimensionToleranceType.LimitsWithNominalValueNotBoundAndAfterToleranceAsJustification:
          return DimensionToleranceType.Limits;

        default:
          return tolType;
      }
    }


    /// <summary>
    /// Sets the target value for the dimension tolerance to the value given.
    /// </summary>
    /// <param name="value">The new value to set as the tolerance value to apply the dimension for which the current tolerance is outside of tolerance.</param>
    /// <param name="dimension">The dimension on which the value should be set.</param>
    /// <param name="displayEval">The evaluation that is or will be displaying the dimension.</param>
    /// <param name="tag">The text reference tag indicating which tolerance value was updated.</param>
    /// <param name="useSecondarySettings">Indicates whether the settings for the alternate units should be used when evaluating <paramref name="value"/>.</param>
    /// <returns>True if the tolerance was updated on the <paramref name="dimension"/>.</returns>
    public static bool DoSetToleranceValue(object value, IDimension dimension, IEvaluation displayEval, string tag, bool useSecondarySettings)
    {
      return DimensionTextHelper.DoSetToleranceValue(value, dimension, dimension.Tolerance.Type, displayEval, tag, useSecondarySettings);
    }

    /// <summary>
    /// Sets the target value for the dimension tolerance to the value given.
    /// </summary>
    /// <param name="value">The new value to set as the tolerance value to apply the dimension for which the current tolerance is outside of tolerance.</param>
    /// <param name="dimension">The dimension on which the value should be set.</param>
    /// <param name="tolType">The dimension tolerance type that determines how the value will be applied to the dimension.</param>
    /// <param name="displayEval">The evaluation that is or will be displaying the dimension.</param>
    /// <param name="tag">The text reference tag indicating which tolerance value was updated.</param>
    /// <param name="useSecondarySettings">Indicates whether the settings for the alternate units should be used when evaluating <paramref name="value"/>.</param>
    /// <returns>True if the tolerance was updated on the <paramref name="dimension"/>.</returns>
    public static bool DoSetToleranceValue(object value, IDimension dimension, DimensionToleranceType tolType, IEvaluation displayEval, string tag, bool useSecondarySettings)
    {
      // Only double and string values are accepted. Any other type, including null, returns false
      // without running a command.
      if (value is double)
        return DoSetToleranceValue((double)value, dimension, tolType, displayEval, tag, useSecondarySettings);
      else if (value is string)
        return DoSetToleranceValue((string)value, dimension, tolType, displayEval, tag, useSecondarySettings);

      return false;
    }

    /// <summary>
    /// Sets the target value for the dimension tolerance to the value given.
    /// </summary>
    /// <param name="valueString">The value (as a string) to parse and set as the new target value that will default to if the current tolerance is outside of tolerance.</param>
    /// <param name="dimension">The dimension on which the value should be set.</param>
    /// <param name="displayEval">The evaluation that is or will be displaying the dimension.</param>
    /// <param name="tag">The text reference tag indicating which tolerance value was updated.</param>
    /// <param name="useSecondarySettings">Indicates whether the settings for the alternate units should be used when evaluating <paramref name="valueString"/>.</param>
    /// <returns>True if the tolerance was updated on the <paramref name="dimension"/>.</returns>
    public static bool DoSetToleranceValue(string valueString, IDimension dimension, IEvaluation displayEval, string tag, bool useSecondarySettings)
    {
      return DimensionTextHelper.DoSetToleranceValue(valueString, dimension, dimension.Tolerance.Type, displayEval, tag, useSecondarySettings);
    }

    /// <summary>
    /// Sets the target value for the dimension tolerance to the value given.
    /// </summary>
    /// <param name="valueString">The value (as a string) to parse and set as the new target value that will default to if the current tolerance is outside of tolerance.</param>
    /// <param name="dimension">The dimension on which the value should be set.</param>
    /// <param name="tolType">The dimension tolerance type that determines how the value will be applied to the dimension.</param>
    /// <param name="displayEval">The evaluation that is or will be displaying the dimension.</param>
    /// <param name="tag">The text reference tag indicating which tolerance value was updated.</param>
    /// <param name="useSecondarySettings">Indicates whether the settings for the alternate units should be used when evaluating <paramref name="valueString"/>.</param>
    /// <returns>True if the tolerance was updated on the <paramref name="dimension"/>.</returns>
    public static bool DoSetToleranceValue(string valueString, IDimension dimension, DimensionToleranceType tolType, IEvaluation displayEval, string tag, bool useSecondarySettings)
    {
      double paramValue;
      // Angular text is parsed as an angle and passed on unscaled. All other dimensions are parsed
      // as a length and then scaled by the active units' LengthFactor before the double overload
      // divides by it again.
      if (dimension is IAngularDimension)
      {
        if (!Angle.Parse(valueString, out paramValue))
          return false;
      }
      else
      {
        IUnits units;
        IUnits secondaryUnits;
        // Only displayEval is passed, so the dimension's own units are never consulted here. With
        // a null displayEval the defaults are used.
        DimensionTextHelper.GetDimensionDisplayUnits(null, displayEval, out units, out secondaryUnits);
        IUnits activeUnits = useSecondarySettings ? secondaryUnits : units;

        double lengthParam;
        // Parsing uses the same active units that are used for scaling.
        if (!Length.Parse(valueString, activeUnits, out lengthParam))
          return false;

        paramValue = (lengthParam * activeUnits.LengthFactor);
      }

      return DimensionTextHelper.DoSetToleranceValue(paramValue, dimension, tolType, displayEval, tag, useSecondarySettings);
    }


    /// <summary>
    /// Sets the target value for the dimension tolerance to the value given.
    /// </summary>
    /// <param name="value">The value to set as the new target value that will default to if the current tolerance is outside of tolerance.
    /// If <paramref name="dimension"/> is not angular the value should be in meters and is converted internally.  If it is angular it is in radians.</param>
    /// <param name="dimension">The dimension on which the value should be set.</param>
    /// <param name="displayEval">The evaluation that is or will be displaying the dimension.</param>
    /// <param name="tag">The text reference tag indicating which tolerance value was updated.</param>
    /// <param name="useSecondarySettings">Indicates whether the settings for the alternate units should be used when evaluating <paramref name="value"/>.</param>
    /// <returns>True if the tolerance was updated on the <paramref name="dimension"/>.</returns>
    public static bool DoSetToleranceValue(double value, IDimension dimension, IEvaluation displayEval, string tag, bool useSecondarySettings)
    {
      return DimensionTextHelper.DoSetToleranceValue(value, dimension, dimension.Tolerance.Type, displayEval, tag, useSecondarySettings);
    }

    /// <summary>
    /// Sets the target value for the dimension tolerance to the value given.
    /// </summary>
    /// <param name="value">The value to set as the new target value that will default to if the current tolerance is outside of tolerance.
    /// If <paramref name="dimension"/> is not angular the value should be in meters and is converted internally.  If it is angular it is in radians.</param>
    /// <param name="dimension">The dimension on which the value should be set.</param>
    /// <param name="tolType">The dimension tolerance type that determines how the value will be applied to the dimension.</param>
    /// <param name="displayEval">The evaluation that is or will be displaying the dimension.</param>
    /// <param name="tag">The text reference tag indicating which tolerance value was updated.</param>
    /// <param name="useSecondarySettings">Indicates whether the settings for the alternate units should be used when evaluating <paramref name="value"/>.</param>
    /// <returns>True if the tolerance was updated on the <paramref name="dimension"/>.</returns>
    public static bool DoSetToleranceValue(double value, IDimension dimension, DimensionToleranceType tolType, IEvaluation displayEval, string tag, bool useSecondarySettings)
    {
      // The whole edit runs as one named command, so units are resolved and the tolerance is read
      // inside the task at execution time, not when the method is called. The return value is
      // whatever ExecuteCommand reports, not whether a tolerance actually changed.
      return Session.Current.ExecuteCommand(AnnotationResourcesHelper.ChangeDimensionToleranceCommandName, new Task(delegate
          {
            IUnits units;
            IUnits secondaryUnits;
            DimensionTextHelper.GetDimensionDisplayUnits(null, displayEval, out units, out secondaryUnits);
            IUnits activeUnits = useSecondarySettings ? secondaryUnits : units;

            // Lengths arrive already multiplied by the active LengthFactor, and this division
            // reverses that. Angular values are never scaled.
            if (!(dimension is IAngularDimension))
              value /= activeUnits.LengthFactor;

            DimensionTolerance tol = dimension.Tolerance;
            DimensionToleranceType currentTolType = tol.Type;
            switch (tolType)
            {
              case DimensionToleranceType.SubsequentTolerance:
                // For a subsequent tolerance the value is stored as an offset from the dimension's
                // own value. For example, with a dimension value of 10 and an entered target of
                // 10.2, the stored plus becomes about 0.2.
                value -= dimension.Value;

                if (tag == DimensionTextReferenceBase.PlusTag)
                {
                  if (dimension is IAngularDimension ? !Accuracy.EqualAngles(tol.Plus, value) : !Accuracy.EqualLengths(tol.Plus, value))
                    dimension.Tolerance = new DimensionTolerance(tol, plus: value);
                }
                else if (tag == DimensionTextReferenceBase.MinusTag)
                {
                  if (dimension is IAngularDimension ? !Accuracy.EqualAngles(tol.Minus, value) : !Accuracy.EqualLengths(tol.Minus, value))
                    dimension.Tolerance = new DimensionTolerance(tol, minus: value);
                }
                break;

              case DimensionToleranceType.PlusAndMinus:
                // Plus and minus are kept symmetric. One entered value sets plus to value and
                // minus to -value. The comparison here checks minus against -value.
                if (dimension is IAngularDimension ? !Accuracy.EqualAngles(tol.Plus, value) || !Accuracy.EqualAngles(tol.Minus, -value) :
                                                     !Accuracy.EqualLengths(tol.Plus, value) || !Accuracy.EqualLengths(tol.Minus, -value))
                  dimension.Tolerance = new DimensionTolerance(tol, plus: value, minus: -value);
                break;

              case DimensionToleranceType.None:
              case DimensionToleranceType.Limits:
              case DimensionToleranceType.LimitsWithNominalValueNotBoundAndNominalValueAsJustification:
              case DimensionToleranceType.LimitsWithNominalValueNotBoundAndAfterToleranceAsJustification:
                DimensionToleranceType newTolType;
                // The stored type is normalised the same way as GetToleranceTypeForProperties.
                // None and the nominal-value limit variants become Limits, and every other current
                // type is kept.
                switch (currentTolType)
                {
                  case DimensionToleranceType.None:
                  case DimensionToleranceType.LimitsWithNominalValueBound:
                  case DimensionToleranceType.LimitsWithNominalValueNotBoundAndNominalValueAsJustification:
                  case DimensionToleranceType.LimitsWithNominalValueNotBoundAndAfterToleranceAsJustification:
                    newTolType = DimensionToleranceType.Limits;
                    break;
                  default:
                    newTolType = currentTolType;
                    break;
                }

                // A tag that is neither PlusTag nor MinusTag leaves the tolerance untouched in
                // this branch and in the others that check the tag. Tags are compared by string
                // value.
                if (tag == DimensionTextReferenceBase.PlusTag)
                {
                  // Nothing is written when the value equals the stored one within Accuracy's
                  // angle or length tolerance, so an unchanged edit creates no tolerance change.
                  if (dimension is IAngularDimension ? !Accuracy.EqualAngles(tol.Plus, value) : !Accuracy.EqualLengths(tol.Plus, value))
                    dimension.Tolerance = new DimensionTolerance(tol, newTolType, plus: value);
                }
                else if (tag == DimensionTextReferenceBase.MinusTag)
                {
                  if (dimension is IAngularDimension ? !Accuracy.EqualAngles(tol.Minus, value) : !Accuracy.EqualLengths(tol.Minus, value))
                    dimension.Tolerance = new DimensionTolerance(tol, newTolType, minus: value);
                }
                break;

              // Any other tolerance type keeps its type and stores the value as it is, without
              // subtracting the dimension value.
              default:
                if (tag == DimensionTextReferenceBase.PlusTag)
                {
                  if (dimension is IAngularDimension ? !Accuracy.EqualAngles(tol.Plus, value) : !Accuracy.EqualLengths(tol.Plus, value))
                    dimension.Tolerance = new DimensionTolerance(tol, plus: value);
                }
                else if (tag == DimensionTextReferenceBase.MinusTag)
                {
                  if (dimension is IAngularDimension ? !Accuracy.EqualAngles(tol.Minus, value) : !Accuracy.EqualLengths(tol.Minus, value))
                    dimension.Tolerance = new DimensionTolerance(tol, minus: value);
                }
                break;
            }
          }));
    }
  }
}
