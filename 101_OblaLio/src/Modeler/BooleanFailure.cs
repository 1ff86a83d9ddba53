namespace OblaLio.Modeler
{
  /// <summary>
  /// NoFailure is zero, so a default-initialised value reads as success.
  /// </summary>
  public enum BooleanFailure
  {
    NoFailure = 0,

    Failure = 1,

    OpposedSheets = 2,

    SolidHasVoid = 3,

    PartialCoincidence = 4,

    TSheet = 5,

    NonManifold = 6,

    NonManifoldTarget = 7,

    NonManifoldTool = 8,

    ImprintingFailed = 9,

    IntersectFailed = 10,

    InvalidFace = 11,

    InsideOut = 12,

    SameToolAndTarget = 13,

    MissingGeom = 14,

    DuplicateTools = 15,

    InvalidTarget = 16,

    InvalidTool = 17,

    ResultNotSolid = 18,

    /// <summary>
    /// Reported only when the operation was asked not to keep the target.
    /// </summary>
    TargetConsumed = 19, //only if keepTarget is false

    /// <summary>
    /// A tool body is left over after the boolean: it did not close against the target.
    /// </summary>
    NotClosed = 20,

    /// <summary>
    /// The target body was consumed by the boolean: it is not a closed result.
    /// </summary>
    TargetNotClosed = 21,

    None = NoFailure,

    /// <summary>An input body is not manifold (an edge with more than two faces)</summary>
    ProblemBody = 22,

    /// <summary>The united body is not manifold (an edge with more than two faces)</summary>
    PostUnionBody = 23,

  }
}
