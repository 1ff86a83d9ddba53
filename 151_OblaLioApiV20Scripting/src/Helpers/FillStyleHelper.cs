/*
 * Extension methods converting fill styles between OblaLio.FillStyle and the unqualified
 * FillStyle, pairing the five members Empty, Opaque, OpaqueMetal, Transparent and Default by name;
 * any other value throws ArgumentOutOfRangeException.
 */
using System;
using OblaLio.Commands;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    internal static class FillStyleHelper
    {
        public static FillStyle GetExternal(this OblaLio.FillStyle type)
        {
            switch (type)
            {
                case OblaLio.FillStyle.Empty:
                    return FillStyle.Empty;
                case OblaLio.FillStyle.Opaque:
                    return FillStyle.Opaque;
                case OblaLio.FillStyle.OpaqueMetal:
                    return FillStyle.OpaqueMetal;
                case OblaLio.FillStyle.Transparent:
                    return FillStyle.Transparent;
                case OblaLio.FillStyle.Default:
                    return FillStyle.Default;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// ColorHelper.SetFillStyle calls this for both the style and applyTo arguments; for
        /// example, the default applyTo of Empty becomes OblaLio.FillStyle.Empty.
        /// </summary>
        public static OblaLio.FillStyle GetInternal(this FillStyle type)
        {
            switch (type)
            {
                case FillStyle.Empty:
                    return OblaLio.FillStyle.Empty;
                case FillStyle.Opaque:
                    return OblaLio.FillStyle.Opaque;
                case FillStyle.OpaqueMetal:
                    return OblaLio.FillStyle.OpaqueMetal;
                case FillStyle.Transparent:
                    return OblaLio.FillStyle.Transparent;
                case FillStyle.Default:
                    return OblaLio.FillStyle.Default;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
