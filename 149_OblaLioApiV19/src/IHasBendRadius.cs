/*
 * Exposes a bend's inner radius as a read-write double.
 */
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V19
{
    public interface IHasBendRadius
    {
        double InnerRadius { get; set; }
    }
}
