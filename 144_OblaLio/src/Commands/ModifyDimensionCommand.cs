using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Dynamic command the dimension tool applies again and again while the user drags a dimension (its
    /// shoulder, text, extension lines...): Apply runs the modify delegate. A delegate that creates the
    /// dimension through a CreateDimensionCommand leaves it in InnerCreationCommand. Made with a preview
    /// delegate instead, the command changes nothing: it only holds the window's preview while it runs.
    /// </summary>
    [Command(IsDynamic = true)]
    public sealed class ModifyDimensionCommand : CharcoaledPreviewCommand
    {
        private readonly string name;
        private readonly ModifyDimensionDelegate modifyDelegate;
        private CreateDimensionCommand innerCreationCommand;

        public ModifyDimensionCommand(IInteractionWindow window, ModifyDimensionDelegate modifyDelegate, string name)
            : base(window)
        {
            Argument.IsNotNull("name", name);
            this.modifyDelegate = modifyDelegate;
            this.name = name;
        }

        public ModifyDimensionCommand(IInteractionWindow window, Action<IDimensionPresentation, DerivedGeometryPickResult, LineSegment, Point3D, VectorUV, bool, LineSegment> previewDelegate, string name)
            : this(window, (ModifyDimensionDelegate)null, name)
        {
        }

        /// <summary>
        /// The creation command the modify delegate ran, if any.
        /// </summary>
        public CreateDimensionCommand InnerCreationCommand
        {
            get { return innerCreationCommand; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override void Apply()
        {
            if (modifyDelegate != null)
            {
                modifyDelegate(this, ref innerCreationCommand);
            }
        }
    }
}
