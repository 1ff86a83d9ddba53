/*
 * Defines delegates that produce an ObjectId or take a reserved one.
 */
namespace OblaLio.Commands
{
  public delegate ObjectId GetNewObjectId();

  public delegate void TryBumpingObjectId(ObjectId reservedId);
}
