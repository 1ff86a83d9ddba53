/*
 * Works out, and then applies, the change of instance path that moves an evaluation seen through
 * one chain of occurrences to the equivalent evaluation under another chain. TryGetTransformArgs
 * compares the two paths from their masters outward and finds the innermost space they share. From
 * that it yields the eval space, the outer instances to strip and the outer instances to prepend,
 * and the factories wrap these in an immutable transform. GetTransformedVersion strips ToRemove
 * from the front of a path, checks the space that remains and prepends ToAdd, for both evaluations
 * and monikers. GetMatrix gives the matching geometric change, and Inverse swaps the two lists.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
  public sealed class OccurrenceTransform
  {
    private readonly IEvalSpace evalSpace;
    /// <summary>
    /// Both lists are wrapped on construction, and Equals and GetHashCode below compare transforms
    /// through these wrappers.
    /// </summary>
    private readonly EquatableByItemList<IInstance> toRemove;
    private readonly EquatableByItemList<IInstance> toAdd;

    private OccurrenceTransform(IEvalSpace evalSpace, IList<IInstance> toRemove, IList<IInstance> toAdd)
    {
      this.evalSpace = evalSpace;
      this.toRemove = new EquatableByItemList<IInstance>(toRemove);
      this.toAdd = new EquatableByItemList<IInstance>(toAdd);
    }

    #region Transform Searching methods

    /// <summary>
    /// Paths run outermost first, so the outermost space is the one around path[0]. An empty or
    /// null path falls back to the master's space.
    /// </summary>
    private static IEvalSpace GetOutermostSpaceOfEval(IEvaluation master, IList<IInstance> path)
    {
      return path != null && path.Count > 0 ? ((IEvaluation) path[0]).GetParentOrSelf<IEvalSpace>() : master.GetParentOrSelf<IEvalSpace>();
    }

    /// <summary>
    /// Returns one space per path entry in the same outermost-first order, with the master's space
    /// as the last element, so index i lines up with path[i] and index Count lines up with the
    /// master.
    /// </summary>
    private static IList<IEvalSpace> GetSpacesOfEval(IEvaluation master, IList<IInstance> path)
    {
      var spaces = new IEvalSpace[path.Count + 1];
      for (int i = 0; i < path.Count; i++)
        spaces[i] = ((IEvaluation) path[i]).GetParentOrSelf<IEvalSpace>();
      spaces[spaces.Length - 1] = master.GetParentOrSelf<IEvalSpace>();
      return spaces;
    }

    /// <summary>
    /// Gets the EvalSpace that is peered to by an IEvaluation
    /// </summary>
    public static IEvalSpace GetEvalSpace(IEvaluation eval)
    {
      // An occurrence is resolved through its root instance. Any other evaluation uses its
      // enclosing space, or itself when it is a space and has no enclosing one.
      var occ = eval as IOccurrence;
      if (occ != null)
      {
        return occ.RootInstance.GetParentOrSelf<IEvalSpace>();
      }
      else
      {
        return eval.GetParent<IEvalSpace>() ?? eval as IEvalSpace;
      }
    }

    /// <summary>
    /// Matches the two chains from the inside out. Example: fromPath [A, B] and toPath [C, B], with
    /// both masters in space sM, give spaces [sA, sB, sM] and [sC, sB, sM]. At j = 0 and k = 0 the
    /// spaces match on sM, and the shared B raises refCount to 1. A and C differ, so the result is
    /// space sB, remove [A], add [C].
    /// </summary>
    private static bool TryGetTransformArgs(IEvaluation fromEval, IEvaluation toEval, out IEvalSpace evalSpace, out IList<IInstance> toRemove, out IList<IInstance> toAdd)
    {
      while (true)
      {
        IList<IInstance> fromPath;
        IList<IInstance> toPath;
        IEvaluation fromMaster;
        IEvaluation toMaster;

        Occurrence.GetPathAndMaster(toEval, out toPath, out toMaster);

        if (fromEval != null)
        {
          Occurrence.GetPathAndMaster(fromEval, out fromPath, out fromMaster);
        }
        else
        {
          // With no source, the source is the target's own master with an empty path, so nothing
          // is removed and the whole target path becomes ToAdd.
          fromMaster = toMaster;
          fromPath = EmptyList<IInstance>.Default;
        }

        var fromSpaces = GetSpacesOfEval(fromMaster, fromPath);
        var toSpaces = GetSpacesOfEval(toMaster, toPath);

        // The same evaluation, or identical paths over identical spaces, gives the identity
        // transform anchored at the outermost source space.
        if (fromEval == toEval || (ListHelper.Equals(fromSpaces, toSpaces) && ListHelper.Equals(fromPath, toPath)))
        {
          evalSpace = fromSpaces[0];
          toRemove = EmptyList<IInstance>.Default;
          toAdd = EmptyList<IInstance>.Default;
          return true;
        }

        int m = fromPath.Count;
        int n = toPath.Count;

        // j and k step outward from the master's space in each chain. The first equal pair ends
        // the search, so the source's innermost shared space wins.
        for (int j = 0; j < m + 1; j++)
        {
          var fromSpace = fromSpaces[m - j];
          for (int k = 0; k < toPath.Count + 1; k++)
          {
            if (toSpaces[n - k] == fromSpace)
            {
              int refCount = 0;
              if (m > 0 && n > 0)
              {
                // Walks further outward while both paths hold the same instance at matching
                // positions, so shared instances just outside the match are left in place rather
                // than removed and added back.
                while (m - j - refCount > 0 && n - k - refCount > 0 && fromPath[m - j - refCount - 1] == toPath[n - k - refCount - 1])
                  refCount++;
              }
              evalSpace = fromSpaces[m - j - refCount];
              // Only the outer entries above the shared part are kept, as prefix views of the
              // original paths.
              toRemove = new SubList<IInstance>(fromPath, 0, m - j - refCount);
              toAdd = new SubList<IInstance>(toPath, 0, n - k - refCount);
              return true;
            }
          }
        }

        return TryGetHelper.Failed(out evalSpace) | TryGetHelper.FailedList(out toRemove, out toAdd);
      }
    }

    public static OccurrenceTransform GetTransform(IEvaluation fromEval, IEvaluation toEval)
    {
      { 
        IEvalSpace evalSpace;
        IList<IInstance> toRemove, toAdd;
        if (TryGetTransformArgs(fromEval, toEval, out evalSpace, out toRemove, out toAdd))
          return new OccurrenceTransform(evalSpace, toRemove, toAdd);

        // Null means the two chains share no eval space at any level.
        return null;
      }
    }

    public static OccurrenceTransform GetTransformFromMaster(IEvaluation evaluation)
    {
      {
        IEvalSpace evalSpace;
        IList<IInstance> toRemove, toAdd;
        if (TryGetTransformArgs(null, evaluation, out evalSpace, out toRemove, out toAdd))
          return new OccurrenceTransform(evalSpace, toRemove, toAdd);

        return null;
      }
    }

    public static OccurrenceTransform GetTransformToMaster(IEvaluation evaluation)
    {
      // Built as the transform from the master to the evaluation and then inverted, so the
      // evaluation's whole path becomes ToRemove.
      return GetTransformFromMaster(evaluation).Inverse;
    }

    #endregion

    #region Public Members

    public bool IsIdentity => (toRemove.Count + toAdd.Count == 0);
    /// <summary>
    /// Swapping the lists over the same space undoes the transform; for example, remove [A] add [C]
    /// becomes remove [C] add [A].
    /// </summary>
    public OccurrenceTransform Inverse => new OccurrenceTransform(evalSpace, toAdd, toRemove);
    public IEvalSpace EvalSpace => evalSpace;
    public IList<IInstance> ToRemove => toRemove;
    public IList<IInstance> ToAdd => toAdd;

    #endregion

    #region Instance transformation methods

    /// <summary>
    /// Gets a copy of the <paramref name="evaluation"/> existing in the transformed space.
    /// </summary>
    /// <typeparam name="TEvaluation">The type of the evaluation to be copied</typeparam>
    /// <param name="evaluation">The evaluation to copy</param>
    /// <returns>The eval that would result from transforming evaluation by this transform.</returns>
    public TEvaluation GetTransformedVersion<TEvaluation>(TEvaluation evaluation) where TEvaluation: class, IEvaluation
    {
      while (true)
      {
        if (evaluation is null)
          return null;

        IList<IInstance> path;
        TEvaluation master;
        Occurrence.GetPathAndMaster(evaluation, out path, out master);

        // The evaluation must sit at least as deep as the instances to strip, otherwise it cannot
        // lie under them.
        if (path.Count < toRemove.Count)
          return null;

        var newPath = new List<IInstance>(path);
        for (int i = 0; i < toRemove.Count; i++)
        {
          // Prefix match by reference, outermost first. Any mismatch means the evaluation is not
          // inside the source chain.
          if (newPath[0] != toRemove[i])
            return null;
          newPath.RemoveAt(0);
        }
        // After stripping, the remaining path must start in the transform's space, so the
        // prepended instances attach at the right level.
        if (GetOutermostSpaceOfEval(master, newPath) != evalSpace)
          return null;

        newPath.InsertRange(0, toAdd);
        // The new outermost-first path is resolved back into an occurrence of the same master.
        return Occurrence.GetEquivalentOccurrence(newPath, master);
      }
    }

    /// <summary>
    /// Gets a copy of the <paramref name="moniker"/> existing in the transformed space.
    /// </summary>
    /// <typeparam name="TEvaluation">The type of the evaluation for the supplied moniker</typeparam>
    /// <param name="moniker">The moniker to copy</param>
    /// <returns>The moniker that would result from transforming evaluation by this transform.</returns>
    IMoniker<TEvaluation> GetTransformedVersion<TEvaluation>(IMoniker<TEvaluation> moniker) where TEvaluation: class, IEvaluation
    {
      while (true)
      {
        if (moniker is null)
          return null;

        IList<IMoniker<IInstance>> path = null;
        IMoniker<TEvaluation> master;
        OccurrenceMoniker<TEvaluation>.GetPathAndMaster(moniker, ref path, out master);

        if (path.Count < toRemove.Count)
          return null;

        var newPath = new List<IMoniker<IInstance>>(path);
        for (int i = 0; i < toRemove.Count; i++)
        {
          // This path holds monikers, so each instance to strip is compared through its moniker.
          if (newPath[0] != toRemove[i].Moniker)
            return null;
          newPath.RemoveAt(0);
        }
        newPath.InsertRange(0, Walk.Convert<IInstance, IMoniker<IInstance>>(toAdd, i => i.Moniker));

        moniker = master;
        // Wrapping from the innermost entry outward nests the master deepest and leaves newPath[0]
        // as the outermost moniker.
        foreach (var currMoniker in Walk.InReverse<IMoniker<IInstance>>(newPath))
          moniker = new OccurrenceMoniker<TEvaluation>(currMoniker, moniker);
        return moniker;

      }
    }

    /// <summary>
    /// Gets the matrix that moves a point of the old space into the new one: out of the instances
    /// removed (outermost first), then through the instances added.
    /// </summary>
    public OblaLio.Geometry.Matrix GetMatrix()
    {
      // For the identity transform both lists are empty, so both path matrices, and the result,
      // are the identity.
      return GetPathMatrix(toAdd) * GetPathMatrix(toRemove).Inverse;
    }

    /// <summary>
    /// The product of the instances' placements, outermost first, as an occurrence's transform
    /// from its master is built.
    /// </summary>
    private static OblaLio.Geometry.Matrix GetPathMatrix(IList<IInstance> path)
    {
      OblaLio.Geometry.Matrix total = OblaLio.Geometry.Matrix.Identity;
      foreach (IInstance instance in path)
      {
        // Instances without a transform leave the running product unchanged.
        if (instance is ITransformInstance transformInstance)
          total = total * transformInstance.Transform;
      }
      return total;
    }

    #endregion

    #region Equality members

    public bool Equals(OccurrenceTransform other)
    {
      while (true)
      {
        if (other is null)
          return false;
        if (ReferenceEquals(this, other))
          return true;
        return Equals(other.evalSpace, evalSpace) && Equals(other.toRemove, toRemove) && Equals(other.toAdd, toAdd);
      }
    }

    public override bool Equals(object obj)
    {
      while (true)
      {
        if (obj is null)
          return false;
        if (ReferenceEquals(this, obj))
          return true;
        // The exact type check means only an OccurrenceTransform reaches the typed comparison.
        if (obj.GetType() != typeof(OccurrenceTransform))
          return false;
        return Equals((OccurrenceTransform)obj);
      }
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // unchecked lets the multiply-and-xor wrap on overflow instead of throwing.
        var hashCode = evalSpace.GetHashCode();
        hashCode = (hashCode*397) ^ toRemove.GetHashCode();
        hashCode = (hashCode*397) ^ toAdd.GetHashCode();
        return hashCode;
      }
    }

    // Equality operators

    public static bool operator ==(OccurrenceTransform left, OccurrenceTransform right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(OccurrenceTransform left, OccurrenceTransform right)
    {
      return !Equals(left, right);
    }

    #endregion
  }
}
