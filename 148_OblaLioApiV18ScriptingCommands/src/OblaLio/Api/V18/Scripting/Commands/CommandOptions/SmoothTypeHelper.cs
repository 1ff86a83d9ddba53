using System;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Converts the scripting SmoothType to the smooth command's SmoothType (as V23's); an
    /// unmapped value throws ArgumentOutOfRangeException.
    /// </summary>
    internal static class SmoothTypeHelper
    {
        public static OblaLio.Commands.MeshSmoothCommand.SmoothType GetInternal(this SmoothType type)
        {
            switch (type)
            {
                case SmoothType.None:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.None;
                case SmoothType.Regularize:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.Regularize;
                case SmoothType.LocalSmoothing:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.LocalSmoothing;
                case SmoothType.ApproximateSmoothing:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.ApproximateSmoothing;
                case SmoothType.BilateralSmoothing:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.BilateralSmoothing;
                case SmoothType.Interpolate:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.Interpolate;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
