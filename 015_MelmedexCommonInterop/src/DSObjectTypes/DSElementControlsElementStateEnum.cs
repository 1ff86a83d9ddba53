/*
 * Element state, activated 0 or deactivated 1, and control target, element 0 or contact 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSElementControlsElementStateEnum
    {
        kElementActivated,
        kElementDeactivated
    }

    public enum DSElementControlsType
    {
        kDSElementControlsTypeElement,
        kDSElementControlsTypeContact
    }
}
