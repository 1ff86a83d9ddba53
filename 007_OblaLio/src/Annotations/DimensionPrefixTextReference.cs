/*
 * Keeps a dimension annotation's prefix text in step with its dimension, and turns the user's
 * edits to that prefix back into a change of dimension type. UpdateText writes the dimension's
 * prefix format into the first run of the parent's first paragraph. It empties that run when the
 * dimension is a thread designation or is being edited, and marks the reference broken when there
 * is no parent or the dimension data can't be read. OnUpdateEnabled(true) reads the same run and,
 * inside a named command, swaps a diameter definition for a radial one or the reverse. UpdateText
 * also records isThreadDesignation, which EditTextEnabled then reads.
 */
using System;
using System.Text;
using OblaLio;
using OblaLio.Numeric;
using OblaLio.Properties;
using static OblaLio.UserInterface.Session;

namespace OblaLio.Annotations
{
  /// <summary>
  /// A reference to a part of text used in dimension preface text.
  /// </summary>
  [Serializable]
  public class DimensionPrefixTextReference : DimensionTextReferenceBase
  {
    public static readonly string RadiusString = "R";

    /// <summary>
    /// What's used to replace the Diameter special character with.
    /// </summary>
    public static readonly string DimensionString = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER);

    /// <summary>
    /// A three-way result lets callers tell a failed data lookup (Error) from a plain No;
    /// UpdateText marks the reference broken only on Error.
    /// </summary>
    private enum ThreadDesignationResult
    {
      Yes,
      No,
      Error
    }

    /// <summary>
    /// Not serialized, so after deserialization it starts false until UpdateText runs again.
    /// </summary>
    [NonSerialized]
    private bool isThreadDesignation;
    [NonSerialized]
    private bool updateInProgress;

    // Used during deserialization
    private DimensionPrefixTextReference()
    {
    }

    public DimensionPrefixTextReference(IDimension reference, bool useSecondarySettings)
      : base(reference, useSecondarySettings)
    {
      Argument.IsNotNull(nameof(reference), reference);
    }

    public DimensionPrefixTextReference(IDimension reference, string tag, bool useSecondarySettings = false)
      : base(reference, tag, useSecondarySettings)
    {
      Argument.IsNotNull(nameof(reference), reference);
    }

    public DimensionPrefixTextReference(DimensionPrefixTextReference other, IReferenceTextRun parent)
      : base(other, parent)
    {
    }

    public override ITextReference CreateCopy(IReferenceTextRun parent)
    {
      return new DimensionPrefixTextReference(this, parent);
    }

    /// <inheritdoc cref="ReferenceTextRun.SingleLine"/>
    public override bool SingleLine
    {
      get { return true; }
    }

    /// <summary>Whether the dimension is a thread designation, and should be disallowed</summary>
    public bool IsThreadDesignation
    {
      get
      {
        // An Error result counts as not a thread designation here.
        return GetIsThreadDesignation(out IDimension _) == ThreadDesignationResult.Yes;
      }
    }

    private ThreadDesignationResult GetIsThreadDesignation(out IDimension dimension)
    {
      dimension = null;
      int? firstValue = null;
      int? secondValue = null;
      // Any failure of TryGetData is reported as Error; the two nullable values start null and
      // most other outputs are discarded.
      if (!TryGetData(out dimension, out DimensionTolerance tolerance, out IUnits documentUnits, out IUnits annotationUnits, out IUnits _, out IEvaluation evaluation, out _, out _, out _, ref firstValue, ref secondValue))
        return ThreadDesignationResult.Error;

      var userSettings = DetailSettingsHelper.GetSettings(evaluation);
      // The check uses the thread-diameter designation text option from the detail settings; the
      // designation text itself is thrown away.
      return DimensionTextHelper.GetDimensionThreadDesignation(dimension, userSettings.ThreadDiameterDimensionDesignationTextOption, documentUnits, tolerance.Type, out string _)
              ? ThreadDesignationResult.Yes
              : ThreadDesignationResult.No;
    }

    public override void UpdateText()
    {
      if (!UpdateEnabled)
        return;

      // We need to re-set the text while we're updating the text.
      // This will cause a reentrant call to UpdateText, and we don't
      // want to try and update the reference twice, so use an updateInProgress
      // flag to determine this.
      if (updateInProgress)
        return;

      try
      {
        // The flag is set inside the try, so the finally clears it even after an early return.
        updateInProgress = true;

        if (parent == null)
        {
          Broken = true;
          return;
        }

        // This assumes the parent text has at least one paragraph with one run; the cast yields
        // null if that run is not a regular text run.
        var run = parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;

        var result = GetIsThreadDesignation(out IDimension reference);
        // This is set before the Error check, so an error leaves the flag false.
        isThreadDesignation = result == ThreadDesignationResult.Yes;
        if (result == ThreadDesignationResult.Error)
        {
          Broken = true;
          return;
        }

        if (result == ThreadDesignationResult.Yes)
        {
          // A thread designation gets empty prefix text, and the flag keeps editing disabled.
          run.Text = string.Empty;
          return;
        }

        // While the dimension is being edited the prefix is blanked; otherwise it shows the
        // dimension's prefix format.
        run.Text = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.IsDimensionBeingOnEdit ? string.Empty : reference.DimensionPrefixFormat;
      }
      finally
      {
        updateInProgress = false;
      }
    }

    public override void OnUpdateEnabled(bool enabled)
    {
      if (enabled)
      {
        if (parent == null)
          return;

        var paragraphs = parent.LocalText.Paragraphs;
        var run = paragraphs[0].Runs[0] as IRegularTextRun;
        
        var dimension = Dimension;
        if (dimension != null)
        {
          // The definition swap runs as one command under the change-dimension-type command name.
          OblaLio.UserInterface.Session.Current.ExecuteCommand(AnnotationResourcesHelper.ChangeDimensionTypeCommandName, () =>
          {
            // Example: on a diameter dimension the user types "r"; upper-cased it equals "R", so
            // the definition is replaced by a radial one built from the diameter definition.
            if (dimension.ValueFormat == DimensionStringFormat.Diameter && run.Text.ToUpper() == RadiusString)
            {
              var tempDef = new RadialDimensionDef(dimension.Definition as IDiameterDimensionDef);
              dimension.Definition.Document.ReplaceDefinition(dimension.Definition, tempDef);

            } else if (dimension.ValueFormat == DimensionStringFormat.Radial)
            {
              // A radial dimension becomes a diameter one when the run holds the diameter symbol
              // exactly or the mnemonic in any case.
              if (run.Text == DimensionString || run.Text.ToUpper() == Resources.DiameterSignMnemonic)
              {
                var tempDef = new DiameterDimensionDef(dimension.Definition as IRadialDimensionDef);
                dimension.Definition.Document.ReplaceDefinition(dimension.Definition, tempDef);
              }
            }
          });
        }
       
      }
    }

    public override bool EditTextEnabled
    {
      get
      {
        // Editing is off for basic tolerances and for thread designations.
        return Dimension.Tolerance.Type != DimensionToleranceType.Basic && !isThreadDesignation;
      }
    }

    public override void DebugDump(StringBuilder sb, string label, string prefix)
    {
      base.DebugDump(sb, label, prefix);

      // Only flags that are currently true are added to the dump.
      if (isThreadDesignation)
      {
        sb.Append(", isThreadDesignation=");
        sb.Append(isThreadDesignation);
      }

      if (updateInProgress)
      {
        sb.Append(", updateInProgress=");
        sb.Append(updateInProgress);
      }
    }
  }
}
