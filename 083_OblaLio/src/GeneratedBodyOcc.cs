/*
 * Represents a generated body as seen through a component instance, wrapping the body it was
 * created from. Its typed properties hide base members and cast the inherited results to
 * generated-body interfaces. Faces, edges and the nominal source are taken from Original and
 * passed through the inherited GetOccurrences or GetOccurrence helpers.
 */
namespace OblaLio
{
  using System;
  using System.Collections.Generic;

  using OblaLio.Annotations;

  using Geometry;

  public class GeneratedBodyOcc : DesignBodyOcc, IGeneratedBodyOcc
  {
    public GeneratedBodyOcc(IComponent instance, IGeneratedBody original) :
      base(instance, original)
    {
    }

    public new IGeneratedBody Original
    {
      // The cast assumes base.Original is the IGeneratedBody handed to the constructor.
      get { return (IGeneratedBody)base.Original; }
    }

    public new IGeneratedBody Master
    {
      get { return (IGeneratedBody)base.Master; }
    }

    /// <summary>
    /// Same as Moniker, but resolved against the caller's context rather than this occurrence's own
    /// Context.
    /// </summary>
    public IMoniker<IGeneratedBody> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IGeneratedBody>(sourceContext);
    }

    public IMoniker<IGeneratedBody> Moniker
    {
      get { return GetMoniker<IGeneratedBody>(Context); }
    }

    public new IGeneratedPart Parent
    {
      get { return (IGeneratedPart)base.Parent; }
    }

    /// <include file='IOccurrence.xml' path='doc/members/member[@name="M:OblaLio.IOccurrence.CreateOccurrence(OblaLio.IInstance)"]/*' />
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // The new occurrence takes this occurrence as its original, so occurrences chain through
      // nested instances; the cast throws if instance is not an IComponent.
      return new GeneratedBodyOcc((IComponent)instance, this);
    }

    public new ICollection<IGeneratedFace> Faces
    {
      get { return GetOccurrences(Original.Faces); }
    }

    public new ICollection<IGeneratedEdge> Edges
    {
      get { return GetOccurrences(Original.Edges); }
    }

    public IGeneratedForm Form
    {
      // Every read of Form on an occurrence throws.
      get { throw Error.NotImplementedException(this); }
    }

    new public INominalBody NominalSource
    {
      get { return GetOccurrence(Original.NominalSource); }
    }

    public ICollection<ISimpleFace> SimpleFaces
    {
      get { return GetOccurrences(Original.SimpleFaces); }
    }

    public ICollection<ISimpleEdge> SimpleEdges
    {
      get { return GetOccurrences(Original.SimpleEdges); }
    }

    public ICollection<IBlendFace> BlendFaces
    {
      get { return GetOccurrences(Original.BlendFaces); }
    }

    /// <summary>
    /// Routes the interface's IEvaluation-typed member to the INominalBody-typed property above.
    /// </summary>
    IEvaluation IGeneratedObject.NominalSource
    {
      get { return NominalSource; }
    }
  }
}
