// Stand-in for the JT Open toolkit's JtkEntity::Create (makes a toolkit entity of a kind under an owner), as far as
// 099's glue calls it. The toolkit is not here: Create gives a fresh zeroed native block of JtkEntity's size, which
// no owner keeps.
using System;
using System.Runtime.InteropServices;

internal partial struct JtkEntity
{
    internal static unsafe JtkEntity* Create(TypeID type, JtkUnitHierarchy* owner)
    {
        JtkEntity* entity = (JtkEntity*)Marshal.AllocHGlobal(sizeof(JtkEntity));
        *entity = default(JtkEntity);
        return entity;
    }
}
