/*
 * Creates a new InvalidOperationException with a localized message on each read.
 */
using System;

namespace OblaLio.Annotations
{
    static class AnnotationError
    {
        public static Exception InvalidDimension { get { return new InvalidOperationException(OblaLio.Properties.Resources.InvalidDimensionException); } }
    }
}
