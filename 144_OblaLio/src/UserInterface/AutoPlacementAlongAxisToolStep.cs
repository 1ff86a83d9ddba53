/*
 * Five steps valued 0 to 4, SelectComponent first. The enum is internal by default.
 */
using OblaLio.Ribbon;

namespace OblaLio.UserInterface
{
    enum AutoPlacementAlongAxisToolStep
    {
        SelectComponent,
        SelectAxis,
        MoveAlongDirection,
        Anchor,
        Complete,
    }
}
