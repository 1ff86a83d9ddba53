/*
 * Adds an extension method on ReplayBlockType that maps each of six block kinds to an interface
 * Type, for example Group to IReplayGroupBlock and Scripter to IReplayRecordedBlock; any other
 * value throws ArgumentOutOfRangeException naming the block argument.
 */
using System;

using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
  public static class ReplayBlockTypeConverter
  {
    public static Type GetInterface(this ReplayBlockType block)
    {
      switch (block)
      {
        case(ReplayBlockType.NumericParameter):
          return typeof(IReplayNumericParameterBlock);

        case (ReplayBlockType.PrimitiveParameter):
          return typeof(IReplayPrimitiveVariableBlock);

        case (ReplayBlockType.CustomParameter):
          return typeof(IReplayCustomVariableBlock);

        case (ReplayBlockType.Scripter):
          return typeof(IReplayRecordedBlock);

        case (ReplayBlockType.Group):
          return typeof(IReplayGroupBlock);

        case (ReplayBlockType.Tool):
          return typeof(IReplayToolBlock);

        default:
          throw new ArgumentOutOfRangeException(nameof(block), block, null);
      }
    }
  }
}
