/*
 * Flags enum, so 1 | 2 = 3 selects both transforms.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System;
    using System.Runtime;

    [Flags]
    public enum ModelAssemblerTransformType
    {
        RotationAndTranslation = 1,
        OrthogonalSymmetry = 2
    }
}
