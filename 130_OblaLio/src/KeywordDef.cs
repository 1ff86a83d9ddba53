/*
 * Defines a named keyword in a presentation that holds a list of caption monikers and produces a
 * Keyword evaluation. Name changes and caption pruning call Backup before altering state. Update
 * removes captions that can no longer be resolved in the document, but only once the base update
 * has succeeded. Clones copy the name and the caption references into a separate list.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
  public class KeywordDef : DefinitionWithUpdate, IDefinitionWithUpdate, IKeywordDef, IHasName
  {
    private string name;
    private List<IMoniker<ICaption>> captions = new List<IMoniker<ICaption>>();

    public KeywordDef(IPresentationDef parent, string name) : base(parent)
    {
      this.name = name;
    }

    protected KeywordDef(KeywordDef other) : base(other)
    {
      name = other.name;
      captions.AddRange(other.captions);
    }

    protected IKeywordDef IKeywordDef { get { return this; } }

    IKeyword IKeywordDef.GetEvaluation(IEvalContext context)
    {
      return (IKeyword)IDefinition.GetEvaluation(context);
    }

    IPresentationDef IKeywordDef.Parent
    {
      get { return (IPresentationDef)IDefinition.Parent; }
    }

    ICollection<IMoniker<ICaption>> IKeywordDef.Captions
    {
      // Each access wraps the live captions list, so edits through the returned collection change
      // this keyword directly.
      get { return new DefinitionCollection<IMoniker<ICaption>>(this, captions); }
    }

    string IHasName.Name
    {
      get { return name; }
      set
      {
        // An unchanged name returns early, so Backup is skipped.
        if (value == name) return;

        Backup();
        name = value;
      }
    }

    public sealed override IDefinition Clone()
    {
      return new KeywordDef(this);
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new Keyword(context, this);
    }

    static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

    public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
    {
      return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
    }

    public override DefinitionUpdateWorkerKey UpdateWorkerKey
    {
      get { return definitionUpdateWorkerKey; }
    }

    public override bool Update()
    {
      if (!base.Update())
        return false;

      // Invalid captions are collected separately because they cannot be removed inside the
      // foreach over the same list; the capacity covers the case where every caption is invalid.
      var invalid = new List<IMoniker<ICaption>>(captions.Count);

      IDocument document = IDefinition.Document;
      foreach (var caption in captions)
      {
        if (!caption.IsResolvable(document, this))
          invalid.Add(caption);
      }

      // If any invalid items are found, remove them from the backing
      // store.
      if (invalid.Count > 0)
      {
        // Back up if necessary.
        Backup();

        foreach (var c in invalid)
          captions.Remove(c);
      }

      // Returns true whether or not captions were removed.
      return true;
    }
  }
}
