/*
 * Named choices for how an item was created and for cross-section shapes.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
  public enum CreationType { Standard, Exact, Imported}
  public enum CrossSectionItemType {Unknown, Channel, Circular, Disk, FlatBar, Hat, I, L, Rectangular, T, Z, UserDefined}
}
