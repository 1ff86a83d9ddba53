/*
 * A UI command that carries one BoundaryConditionType, set by either constructor and exposed
 * read-only through the BoundaryConditionType property, so code handling the command can tell
 * which boundary condition type it was created for.
 */
using OblaLio.UICommands;

namespace OblaLio.Modules.SpecialResults
{
    internal class BoundaryConditionUICommand : UICommand
    {
        private readonly BoundaryConditionType boundaryConditionType;

        public BoundaryConditionUICommand(BoundaryConditionType boundaryConditionType)
        {
            this.boundaryConditionType = boundaryConditionType;
        }

        public BoundaryConditionUICommand(System.ComponentModel.IContainer container, BoundaryConditionType boundaryConditionType)
        {
            this.boundaryConditionType = boundaryConditionType;
        }

        public BoundaryConditionType BoundaryConditionType
        {
            get
            {
                return this.boundaryConditionType;
            }
        }
    }
}
