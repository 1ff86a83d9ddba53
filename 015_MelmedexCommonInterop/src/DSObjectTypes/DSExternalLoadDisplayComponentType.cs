/*
 * External load display components; the vector ones take 0 to 5.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadDisplayComponentType
    {
        kDisplayComponentTypeUndefined = 0,
        kDisplayComponentTypeTotal,
        kDisplayComponentTypeAll,
        kDisplayComponentTypeXComponent,
        kDisplayComponentTypeYComponent,
        kDisplayComponentTypeZComponent,

        //EM strain specific types
        kDisplayComponentTypeTotal2,
        kDisplayComponentTypeAll2,
        /// <summary>
        /// Pinned at 11, skipping 8 to 10 after Total2 (6) and All2 (7); YY through XZ follow as 12
        /// to 16.
        /// </summary>
        kDisplayComponentTypeXXComponent = 11,
        kDisplayComponentTypeYYComponent,
        kDisplayComponentTypeZZComponent,
        kDisplayComponentTypeXYComponent,
        kDisplayComponentTypeYZComponent,
        kDisplayComponentTypeXZComponent
    }
}
