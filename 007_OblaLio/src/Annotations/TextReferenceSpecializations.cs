/*
 * Specializes text references that put dimension values or note text into annotation text. The
 * redline dimension pair resolves each evaluation to its oldest version through RedlineDiffHelper,
 * so geometry comes from the old model. It also clears the tolerance and always supplies a
 * resource error string for an old value that is unknown. The redline reference and its embedded
 * counterpart create each other through factory overrides. NoteTextReference copies a note's text
 * into its parent run when updated. Each class overrides CreateCopy to return its own type, bound
 * to the new parent run.
 */
namespace OblaLio.Annotations
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using OblaLio.Numeric;

  [Serializable]
  public class RedlineDimensionTextReference : DimensionTextReference
  {
    protected RedlineDimensionTextReference()
    {}

    protected RedlineDimensionTextReference(IDimension reference, bool useSecondarySettings) : base(reference, useSecondarySettings)
    {
      Argument.IsNotNull("reference", reference);
    }

    public RedlineDimensionTextReference(IDimension reference, string tag, bool useSecondarySettings) : base(reference, tag, useSecondarySettings)
    {
      Argument.IsNotNull("reference", reference);
    }

    protected RedlineDimensionTextReference(DimensionTextReference other, IReferenceTextRun parent) : base(other, parent)
    {}

    /// <summary>
    /// Copies keep the redline type, so a copied run still takes its geometry from the old-version
    /// mapping.
    /// </summary>
    public override ITextReference CreateCopy(IReferenceTextRun parent)
    {
      return new RedlineDimensionTextReference(this, parent);
    }

    /// <summary>
    /// Keeps embedded references in the redline family: their CreateNewDimensionTextReference in
    /// turn yields a RedlineDimensionTextReference.
    /// </summary>
    protected override EmbeddedDimensionTextReference CreateEmbeddedDimensionTextReference(IMoniker<IEvaluation> moniker,
                                                                                           string tag,
                                                                                           IReferenceTextRun parent)
    {
      return new EmbeddedRedLineDimensionTextReference(moniker, tag, parent);
    }

    protected override bool TryGetData(out IDimension dimension, out DimensionTolerance tol,
                                       out IUnits units, out IUnits alternateUnits, out IUnits secunits,
                                       out IEvaluation displayEval, out bool isProxy, out bool primaryUnitsAreDifferentThanOriginal,
                                       out bool secondaryUnitsAreDifferentThanOriginal, ref int? decimalPlaces, ref int? largestDenominator)
    {
      bool result = base.TryGetData(out dimension, out tol, out units, out alternateUnits, out secunits, out displayEval, out isProxy, out primaryUnitsAreDifferentThanOriginal,
                                    out secondaryUnitsAreDifferentThanOriginal, ref decimalPlaces, ref largestDenominator);
      // The tolerance is overwritten after the base call, whatever the base produced, so redline
      // text carries no tolerance; the base success flag is returned unchanged.
      tol = DimensionTolerance.None;
      return result;
    }

    /// <summary>
    /// Serves as the mapping passed to IDimension.CalculateGeometry. A null input and an evaluation
    /// with no oldest version both give null, so callers cannot tell these cases apart.
    /// </summary>
    public static IEvaluation RemapEvaluationToOldVersion(IEvaluation newEval)
    {
      if (newEval == null)
      {
        return null;
      }
      IEvaluation oldestVersion;
      if (RedlineDiffHelper.TryGetOldestVersion(newEval, out oldestVersion))
      {
        return oldestVersion;
      }
      return null;
    }

    /// <summary>
    /// Builds the full old geometry just to test it, so the cost matches CalculateOldGeometry. For
    /// a null dimension the answer is whatever InvalidDimensionData.Instance reports for IsValid.
    /// </summary>
    public static bool CanCalculateOldGeometry(IDimension dim)
    {
      IDimensionGeometryData oldGeo = CalculateOldGeometry(dim);
      return oldGeo != null && oldGeo.IsValid;
    }
    
    /// <summary>
    /// A null dimension returns the shared invalid-data instance rather than null. Any other
    /// dimension computes its geometry with each evaluation remapped to its oldest version.
    /// </summary>
    public static IDimensionGeometryData CalculateOldGeometry(IDimension dim)
    {
      if (dim == null)
      {
        return InvalidDimensionData.Instance;
      }
      return dim.CalculateGeometry(RemapEvaluationToOldVersion);
    }

    /// <summary>
    /// Routes the instance geometry calculation through the old-version mapping, so layout follows
    /// the old model.
    /// </summary>
    public override IDimensionGeometryData CalculateGeometry(IDimension dim)
    {
      return CalculateOldGeometry(dim);
    }
    
    /// <summary>
    /// Always reports an error string, and that string is the resource for an unknown old value.
    /// </summary>
    protected override bool TryGetErrorString(out string errorValue)
    {
      errorValue = Properties.Resources.RedlineOldValueUnknown;
      return true;
    }
  }

  [Serializable]
  public class EmbeddedRedLineDimensionTextReference : EmbeddedDimensionTextReference
  {
    public EmbeddedRedLineDimensionTextReference()
    {}

    protected EmbeddedRedLineDimensionTextReference(IDimension reference) : base(reference)
    {
      Argument.IsNotNull("reference", reference);
    }

    protected EmbeddedRedLineDimensionTextReference(IDimension reference, string tag) : base(reference, tag)
    {
      Argument.IsNotNull("reference", reference);
    }

    public EmbeddedRedLineDimensionTextReference(EmbeddedDimensionTextReference other, IReferenceTextRun parent) : base(other, parent)
    {}

    protected internal EmbeddedRedLineDimensionTextReference(IMoniker<IEvaluation> moniker, string tag, IReferenceTextRun parent) : base(moniker, tag, parent)
    {}

    public override ITextReference CreateCopy(IReferenceTextRun parent)
    {
      return new EmbeddedRedLineDimensionTextReference(this, parent);
    }

    /// <summary>
    /// Tags the reference with the dimension's Id string, so the dimension must not be null: Id is
    /// read before the constructor's null check runs. The result is always true.
    /// </summary>
    public static bool CreateDimensionTextReference(IDimension dimension, IText text, int position)
    {
      var reference = new EmbeddedRedLineDimensionTextReference(dimension, dimension.Id.ToString());
      text.InsertReference(position, reference);
      return true;
    }

    /// <summary>
    /// Builds the replacement with the shared ValueTag and passes the primary flag into the
    /// useSecondarySettings parameter as it stands.
    /// </summary>
    protected override DimensionTextReference CreateNewDimensionTextReference(bool primary)
    {
      return new RedlineDimensionTextReference(Dimension, DimensionTextReferenceBase.ValueTag, primary);
    }
  }

  [Serializable]
  public class NoteTextReference : TextReference
  {
    [SuppressMessage("NBDesign", "NB7002:TR_TR_NotCompliant_NoPublicDefaultConstructor", Justification = "v21 Legacy")]
    public NoteTextReference()
    {}

    public NoteTextReference(INote reference) : base(reference)
    {}

    public NoteTextReference(INote reference, string tag) : base(reference, tag)
    {}

    public NoteTextReference(TextReference other, IReferenceTextRun parent) : base(other, parent)
    {}

    public override ITextReference CreateCopy(IReferenceTextRun parent)
    {
      return new NoteTextReference(this, parent);
    }

    /// <summary>
    /// The checks run in order. With updates disabled nothing happens and Broken keeps its old
    /// value. A missing parent, a null Reference, or a Reference that is not an INote each set
    /// Broken. Only a note clears Broken and replaces the parent's local text with the note's text.
    /// </summary>
    public override void UpdateText()
    {
      if (!UpdateEnabled)
      {
        return;
      }
      if (parent == null)
      {
        Broken = true;
      }
      else
      {
        IEvaluation evaluation = Reference;
        if (evaluation == null)
        {
          Broken = true;
        }
        else
        {
          var note = evaluation as INote;
          if (note == null)
          {
            Broken = true;
          }
          else
          {
            // The cast assumes the parent's LocalText is a Text instance; any other type throws
            // InvalidCastException.
            Broken = false;
            ((Text)parent.LocalText).CopyText(note.NoteText);
          }
        }
      }
    }

    /// <summary>
    /// Always true, so note text inserted this way may be edited in place.
    /// </summary>
    public override bool EditTextEnabled
    {
      get
      {
        return true;
      }
    }
  }

  [Serializable]
  public class EmbeddedTextReference : TextReference
  {
    public EmbeddedTextReference()
    {}

    public EmbeddedTextReference(string tag) : base(tag)
    {}

    public EmbeddedTextReference(IEvaluation eval) : base(eval)
    {}

    public EmbeddedTextReference(IEvaluation eval, string tag) : base(eval, tag)
    {}

    public EmbeddedTextReference(EmbeddedTextReference other, IReferenceTextRun parent) : base(other, parent)
    {}

    protected EmbeddedTextReference(IMoniker<IEvaluation> moniker, string tag, IReferenceTextRun parent) : base(moniker, tag, parent)
    {}

    internal EmbeddedTextReference(TextReference other, string tag, IReferenceTextRun parent) : base(other, tag, parent)
    {}

    public override ITextReference CreateCopy(IReferenceTextRun parent)
    {
      return new EmbeddedTextReference(this, parent);
    }
  }

  [Serializable]
  public class EditableEmbeddedTextReference : EmbeddedTextReference
  {
    public EditableEmbeddedTextReference()
    {}

    public EditableEmbeddedTextReference(string tag) : base(tag)
    {}

    public EditableEmbeddedTextReference(EmbeddedTextReference other, IReferenceTextRun parent) : base(other, parent)
    {}

    public override ITextReference CreateCopy(IReferenceTextRun parent)
    {
      return new EditableEmbeddedTextReference(this, parent);
    }

    /// <summary>
    /// The only behavioral change from EmbeddedTextReference; because CreateCopy returns this type,
    /// copies stay editable.
    /// </summary>
    public override bool EditTextEnabled
    {
      get
      {
        return true;
      }
    }
  }
}
