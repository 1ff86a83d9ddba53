/*
 * Converts operators in both directions between the IronPython helper enumeration and the engine's
 * external OperatorType, as extension methods. ToExternal maps each operator that has a same-named
 * counterpart one to one. It sends TrueDivide, In, NotIn, Is and IsNot to OperatorType.None, so
 * those five lose their identity. ToPython maps only the shared members back. A round trip is
 * therefore exact for the shared operators, while Is, for example, goes out as None and comes back
 * as IronPythonOperator.None.
 */
using TypeDerivationContracts.HelperTypes;
using IronPythonTypeDerivationEngine.HelperTypes;
using System;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    public static class OperatorConverter
    {
        /// <summary>
        /// Any IronPythonOperator value without a case below, such as an unnamed integer cast to
        /// the enum, throws ArgumentOutOfRangeException.
        /// </summary>
        public static OperatorType ToExternal(this TypeHelper.IronPythonOperator pythonOperator)
        {
            switch (pythonOperator)
            {
                // None is also the result for the five operators without a counterpart, so a None
                // result does not prove the input was None.
                case TypeHelper.IronPythonOperator.None:
                    return OperatorType.None;
                case TypeHelper.IronPythonOperator.Not:
                    return OperatorType.Not;
                case TypeHelper.IronPythonOperator.Pos:
                    return OperatorType.Pos;
                case TypeHelper.IronPythonOperator.Invert:
                    return OperatorType.Invert;
                case TypeHelper.IronPythonOperator.Negate:
                    return OperatorType.Negate;
                case TypeHelper.IronPythonOperator.Add:
                    return OperatorType.Add;
                case TypeHelper.IronPythonOperator.Subtract:
                    return OperatorType.Subtract;
                case TypeHelper.IronPythonOperator.Multiply:
                    return OperatorType.Multiply;
                case TypeHelper.IronPythonOperator.Divide:
                    return OperatorType.Divide;
                case TypeHelper.IronPythonOperator.Mod:
                    return OperatorType.Mod;
                case TypeHelper.IronPythonOperator.BitwiseAnd:
                    return OperatorType.BitwiseAnd;
                case TypeHelper.IronPythonOperator.BitwiseOr:
                    return OperatorType.BitwiseOr;
                case TypeHelper.IronPythonOperator.Xor:
                    return OperatorType.Xor;
                case TypeHelper.IronPythonOperator.LeftShift:
                    return OperatorType.LeftShift;
                case TypeHelper.IronPythonOperator.RightShift:
                    return OperatorType.RightShift;
                case TypeHelper.IronPythonOperator.Power:
                    return OperatorType.Power;
                // TrueDivide becomes neither Divide nor FloorDivide; it yields None, like the
                // operators with no external counterpart.
                case TypeHelper.IronPythonOperator.TrueDivide:
                    return OperatorType.None;
                case TypeHelper.IronPythonOperator.FloorDivide:
                    return OperatorType.FloorDivide;
                // The membership tests In and NotIn have no external value, and both become None.
                case TypeHelper.IronPythonOperator.In:
                    return OperatorType.None;
                case TypeHelper.IronPythonOperator.LessThan:
                    return OperatorType.LessThan;
                case TypeHelper.IronPythonOperator.LessThanOrEqual:
                    return OperatorType.LessThanOrEqual;
                case TypeHelper.IronPythonOperator.GreaterThan:
                    return OperatorType.GreaterThan;
                case TypeHelper.IronPythonOperator.GreaterThanOrEqual:
                    return OperatorType.GreaterThanOrEqual;
                case TypeHelper.IronPythonOperator.Equal:
                    return OperatorType.Equal;
                case TypeHelper.IronPythonOperator.NotIn:
                    return OperatorType.None;
                // The identity tests IsNot and Is also become None, so after conversion they
                // cannot be told apart from each other or from None.
                case TypeHelper.IronPythonOperator.IsNot:
                    return OperatorType.None;
                case TypeHelper.IronPythonOperator.NotEqual:
                    return OperatorType.NotEqual;
                case TypeHelper.IronPythonOperator.Is:
                    return OperatorType.None;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pythonOperator), pythonOperator, null);
            }
        }

        /// <summary>
        /// Reverses ToExternal for the shared operators. An OperatorType value without a case here
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static TypeHelper.IronPythonOperator ToPython(this OperatorType @operator)
        {
            switch (@operator)
            {
                case OperatorType.None:
                    return TypeHelper.IronPythonOperator.None;
                case OperatorType.Not:
                    return TypeHelper.IronPythonOperator.Not;
                case OperatorType.Pos:
                    return TypeHelper.IronPythonOperator.Pos;
                case OperatorType.Invert:
                    return TypeHelper.IronPythonOperator.Invert;
                case OperatorType.Negate:
                    return TypeHelper.IronPythonOperator.Negate;
                case OperatorType.Add:
                    return TypeHelper.IronPythonOperator.Add;
                case OperatorType.Subtract:
                    return TypeHelper.IronPythonOperator.Subtract;
                case OperatorType.Multiply:
                    return TypeHelper.IronPythonOperator.Multiply;
                case OperatorType.Divide:
                    return TypeHelper.IronPythonOperator.Divide;
                case OperatorType.Mod:
                    return TypeHelper.IronPythonOperator.Mod;
                case OperatorType.BitwiseAnd:
                    return TypeHelper.IronPythonOperator.BitwiseAnd;
                case OperatorType.BitwiseOr:
                    return TypeHelper.IronPythonOperator.BitwiseOr;
                case OperatorType.Xor:
                    return TypeHelper.IronPythonOperator.Xor;
                case OperatorType.LeftShift:
                    return TypeHelper.IronPythonOperator.LeftShift;
                case OperatorType.RightShift:
                    return TypeHelper.IronPythonOperator.RightShift;
                case OperatorType.Power:
                    return TypeHelper.IronPythonOperator.Power;
                // FloorDivide maps back to FloorDivide, so an IronPython TrueDivide converted out
                // and back returns as None, not as any division.
                case OperatorType.FloorDivide:
                    return TypeHelper.IronPythonOperator.FloorDivide;
                case OperatorType.LessThan:
                    return TypeHelper.IronPythonOperator.LessThan;
                case OperatorType.LessThanOrEqual:
                    return TypeHelper.IronPythonOperator.LessThanOrEqual;
                case OperatorType.GreaterThan:
                    return TypeHelper.IronPythonOperator.GreaterThan;
                case OperatorType.GreaterThanOrEqual:
                    return TypeHelper.IronPythonOperator.GreaterThanOrEqual;
                case OperatorType.Equal:
                    return TypeHelper.IronPythonOperator.Equal;
                case OperatorType.NotEqual:
                    return TypeHelper.IronPythonOperator.NotEqual;
                default:
                    throw new ArgumentOutOfRangeException(nameof(@operator), @operator, null);
            }
        }
    }
}
