/*
 * Every method here turns its parameters into an object array, in parameter order, and passes it
 * to reader.ReadFrustum; methods with a return value convert that dynamic result to their declared
 * type at run time, and void methods discard it. The only shared state is the reader field, used
 * by every call. Output values come back in one of two ways: as the call's return value, or, in hg
 * alone, written into a slot of the argument array.
 */
using System;

namespace DraveVia
{
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        public partial struct FrustumDelegates : IJournible
        {
            internal sealed partial class JournalReplayer
            {
                /// <summary>
                /// Returns two results: the bool converted from what ReadFrustum returns, and the
                /// double left at index 0 of the argument array after the call.
                /// </summary>
                internal bool hg(out double value, object node)
                {
                    // Index 0 starts as null and acts as the out slot that ReadFrustum is expected
                    // to fill; node sits at index 1.
                    object[] array = new object[]
            {
                null,
                node
            };
                    dynamic ObjectVal = reader.ReadFrustum(array);
                    // Unboxing with (double) needs a boxed double at index 0; if the slot is still
                    // null, this throws NullReferenceException, and a boxed value of another type,
                    // such as an int, throws InvalidCastException.
                    value = (double)array[0];
                    // The dynamic result is converted to bool at run time, so a result that is not
                    // a bool fails here rather than at compile time.
                    return ObjectVal;
                }

                /// <summary>
                /// Same call shape as hi except that the two status values are GNodeStatus rather
                /// than DNodeStatus.
                /// </summary>
                internal void hh(DCM2.GNodeStatus setStatus, DCM2.GNodeStatus refStatus, object node)
                {
                    reader.ReadFrustum(new object[]
            {
                setStatus,
                refStatus,
                node
            });
                }

                internal void hi(DCM2.DNodeStatus setStatus, DCM2.DNodeStatus refStatus, object node)
                {
                    reader.ReadFrustum(new object[]
            {
                setStatus,
                refStatus,
                node
            });
                }

                internal double hj(DCM2.DType type, double height, object node, object profile, double[] param, double[] cl, double hc, double t)
                {
                    // The eight values are packed in exactly the parameter order, so the array
                    // index of each value depends on its position in the signature.
                    dynamic ObjectVal = reader.ReadFrustum(new object[] { type, height, node, profile, param, cl, hc, t });
                    return ObjectVal;
                }

                /// <summary>
                /// Packs ten values, including the three arrays hc, sp and param and the two height
                /// offsets dh and dhStart, and converts the dynamic result to double.
                /// </summary>
                internal double hk(DCM2.DirectedType dir, double height, object node, object profile, double[] param, object vp, double[] hc, double[] sp, double dh, double dhStart)
                {
                    dynamic ObjectVal = reader.ReadFrustum(new object[] { dir, height, node, profile, param, vp, hc, sp, dh, dhStart });
                    return ObjectVal;
                }

                /// <summary>
                /// Takes the same parameters in the same order as hj but returns nothing, so any
                /// value from ReadFrustum is ignored.
                /// </summary>
                internal void hl(DCM2.DType type, double height, object node, object profile, double[] param, double[] cl, double hc, double t)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                height,
                node,
                profile,
                param,
                cl,
                hc,
                t
            });
                }

                /// <summary>
                /// Void counterpart of hk with an identical ten-element array layout.
                /// </summary>
                internal void hm(DCM2.DirectedType dir, double height, object node, object profile, double[] param, object vp, double[] hc, double[] sp, double dh, double dhStart)
                {
                    reader.ReadFrustum(new object[]
            {
                dir,
                height,
                node,
                profile,
                param,
                vp,
                hc,
                sp,
                dh,
                dhStart
            });
                }

                /// <summary>
                /// Seven elements: type, the two objects, then param, cl, hc and t.
                /// </summary>
                internal double hn(DCM2.DType type, object first, object second, double[] param, double[] cl, double hc, double t)
                {
                    dynamic ObjectVal = reader.ReadFrustum(new object[] { type, first, second, param, cl, hc, t });
                    return ObjectVal;
                }

                /// <summary>
                /// Four-element layout of type plus three objects; hr builds the same array but
                /// discards the result.
                /// </summary>
                internal double ho(DCM2.DType type, object first, object second, object third)
                {
                    dynamic ObjectVal = reader.ReadFrustum(new object[] { type, first, second, third });
                    return ObjectVal;
                }

                /// <summary>
                /// The items array is passed as one nested element at index 1, not spread out, so
                /// the outer array always has two elements.
                /// </summary>
                internal void hp(DCM2.DType type, object[] items)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                items
            });
                }

                /// <summary>
                /// Same array as hn with the return value dropped.
                /// </summary>
                internal void hq(DCM2.DType type, object first, object second, double[] param, double[] cl, double hc, double t)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                first,
                second,
                param,
                cl,
                hc,
                t
            });
                }

                internal void hr(DCM2.DType type, object first, object second, object third)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                first,
                second,
                third
            });
                }

                /// <summary>
                /// Builds the same two-element array as hp.
                /// </summary>
                internal void hs(DCM2.DType type, object[] items)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                items
            });
                }

                /// <summary>
                /// Eight elements: three objects before the param, cl, hc and t group.
                /// </summary>
                internal void ht(DCM2.DType type, object first, object second, object third, double[] param, double[] cl, double hc, double t)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                first,
                second,
                third,
                param,
                cl,
                hc,
                t
            });
                }

                /// <summary>
                /// Type followed by four objects, giving a five-element array.
                /// </summary>
                internal void hu(DCM2.DType type, object first, object second, object third, object fourth)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                first,
                second,
                third,
                fourth
            });
                }

                /// <summary>
                /// The one-element array holds only the owner; the result must convert to bool.
                /// </summary>
                internal bool hv(DCM2 owner)
                {
                    dynamic ObjectVal = reader.ReadFrustum(new object[] { owner });
                    return ObjectVal;
                }

                internal void hw(DCM2.NodeType type, object node)
                {
                    reader.ReadFrustum(new object[]
            {
                type,
                node
            });
                }

                /// <summary>
                /// The dynamic result is converted to FOutcome at run time.
                /// </summary>
                internal DCM2.FOutcome hx(DCM2 owner, DCM2.TaskManager manager)
                {
                    dynamic ObjectVal = reader.ReadFrustum(new object[] { owner, manager });
                    return ObjectVal;
                }

                /// <summary>
                /// Argument order is owner, mode, text, afterError.
                /// </summary>
                internal void hy(DCM2 owner, DCM2.DebugMessageType mode, string text, string afterError)
                {
                    reader.ReadFrustum(new object[]
            {
                owner,
                mode,
                text,
                afterError
            });
                }

                /// <summary>
                /// Passes an empty array, so ReadFrustum receives no values from this call.
                /// </summary>
                internal bool hz()
                {
                    dynamic ObjectVal = reader.ReadFrustum(new object[0]);
                    return ObjectVal;
                }

                /// <summary>
                /// Like hy without the owner, so text moves up to index 1.
                /// </summary>
                internal void ia(DCM2.DebugMessageType mode, string text, string possibleException)
                {
                    reader.ReadFrustum(new object[]
            {
                mode,
                text,
                possibleException
            });
                }
            }
        }
    }
}
