using System;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Provides the abstract class for converting core subjects to API subjects.
  /// </summary>
  public abstract class Aspect<TDocObject> : Base, IAspect<TDocObject>
    where TDocObject : IDocObject
  {
    internal Aspect(IEvaluation subject)
      : base(subject)
    {
    }

    internal new IEvaluation RawSubject
    {
      get { return (IEvaluation)base.RawSubject; }
    }

    internal IEvaluation Subject
    {
      get
      {
        // RawSubject skips the deletion check; Subject adds it, so members that work on the model
        // should use Subject.
        var subject = RawSubject;
        if (subject.IsDeleted)
          throw Argument.ObjectIsNotDeletedViolation("this");
        return subject;
      }
    }

    internal IEvaluation UnwrapChild<TChild>(string argName, TChild docObject)
      where TChild : DocObject
    {
      var unwrapped = DocObject.Unwrap(argName, docObject);

      // The ownership check runs only when argument checking is on. A null unwrapped object passes
      // straight through.
      if (Api.DoCheckArguments && unwrapped != null && !RawSubject.IsParentOf(unwrapped))
      {
        throw new ArgumentException(
          String.Format("The {0} does not belong to the {1}.", typeof(TChild).Name, typeof(TDocObject).Name),
          argName);
      }

      return unwrapped;
    }

    /// <summary>
    /// Gets the owner of this aspect.
    /// </summary>
    /// <returns>The owner of this aspect.</returns>
    public TDocObject Owner
    {
      // Owner is built from RawSubject, so it can still be read after the subject has been
      // deleted.
      get { return (TDocObject)(object)DocObjectGeneral.Wrap(RawSubject); }
    }
  }
}
