
/*
 * Extension methods that map internal roll directions to the public RollDirection values. Backward
 * becomes Undo and Forward becomes Redo. None, and any value without a case, falls through to
 * Undo. Any position-change direction other than Redo is also reported as Undo, so callers see
 * only Undo or Redo.
 */
namespace OblaLio.Api.V19
{
    internal static class RollDirectionHelper
    {
        public static RollDirection ToExternal(this OblaLio.SessionCore.RollDirection rollDirection)
        {
            switch (rollDirection)
            {
                case OblaLio.SessionCore.RollDirection.Backward:
                    return RollDirection.Undo;
                case OblaLio.SessionCore.RollDirection.Forward:
                    return RollDirection.Redo;
                case OblaLio.SessionCore.RollDirection.None:
                    return RollDirection.Undo;
            }
            return RollDirection.Undo;
        }

        public static RollDirection ToExternal(this OblaLio.PositionChangedEventArgs.DirectionType rollDirection)
        {
            switch (rollDirection)
            {
                case OblaLio.PositionChangedEventArgs.DirectionType.Undo:
                    return RollDirection.Undo;
                case OblaLio.PositionChangedEventArgs.DirectionType.Redo:
                    return RollDirection.Redo;
            }
            return RollDirection.Undo;
        }


    }
}
