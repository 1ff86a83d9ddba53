/*
 * Extension methods translate bolt head shapes in both directions between the internal
 * OblaLio.BoltHeadShape and the public API BoltHeadShape. They match each case by name, so the two
 * enums need not share numeric values.
 */
namespace OblaLio.Api.V23
{
    internal static class HeadShapeHelper
    {
        public static BoltHeadShape ToExternal(this OblaLio.BoltHeadShape shape)
        {
            switch (shape)
            {
                case OblaLio.BoltHeadShape.Undefined: return BoltHeadShape.Undefined;
                case OblaLio.BoltHeadShape.Hex: return BoltHeadShape.Hex;
                case OblaLio.BoltHeadShape.HexWasher: return BoltHeadShape.HexWasher;
                case OblaLio.BoltHeadShape.Square: return BoltHeadShape.Square;
                case OblaLio.BoltHeadShape.Round: return BoltHeadShape.Round;
            }
            // Any value outside the five named cases, such as an integer cast into the enum, falls
            // back to Undefined instead of throwing.
            return BoltHeadShape.Undefined;
        }

        /// <summary>
        /// BoltHelper calls this when it packs public properties for the creation command.
        /// </summary>
        public static OblaLio.BoltHeadShape ToInternal(this BoltHeadShape shape)
        {
            switch (shape)
            {
                case BoltHeadShape.Undefined: return OblaLio.BoltHeadShape.Undefined;
                case BoltHeadShape.Hex: return OblaLio.BoltHeadShape.Hex;
                case BoltHeadShape.HexWasher: return OblaLio.BoltHeadShape.HexWasher;
                case BoltHeadShape.Square: return OblaLio.BoltHeadShape.Square;
                case BoltHeadShape.Round: return OblaLio.BoltHeadShape.Round;
            }
            return OblaLio.BoltHeadShape.Undefined;
        }
    }
}
