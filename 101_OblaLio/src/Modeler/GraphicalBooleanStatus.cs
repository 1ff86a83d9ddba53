/*
 * Clipping status codes 0 to 10. Failed and Error share ErrorEncountered's value 3, and the zero
 * default is CompletelyClipped.
 */
namespace OblaLio.Modeler
{
  public enum GraphicalBooleanStatus
  {
    CompletelyClipped = 0,

    PartiallyClipped = 1,

    Unclipped = 2,

    ErrorEncountered = 3,
    Failed = ErrorEncountered,
    Error = ErrorEncountered,
    UpdatedBody = 4,
    Empty = 5,
    Unknown = 6,
    Original = 7,
    Success = 8,
    NotApplicable = 9,
    Undone = 10,
  }
}
