/*
 * Base for toolbar buttons: the constructor marks the control as a toolbar button, and Initialize
 * adds it to a dialog, sets its id, name, bounds and command, and registers it with
 * UICommandManager. Subclasses keep their face texture id in textureId, which Dispose removes.
 */
namespace OblaLio.UserInterface.DxUI {
    using System.Drawing;

    using DxWrapper;
    using UICommands;
    public abstract class AbstractToolButton : Button {
        protected AbstractToolButton(Dialog parent)
            : base(parent) {
                controlType = ControlType.ToolBarButton;
        }
        public UICommand Command;
        /// <summary>
        /// Zero means no texture is registered, and Dispose then skips the removal.
        /// </summary>
        protected uint textureId = 0;
        protected void Initialize(Dialog dialog, UICommand command, int id, int x, int y, int width, int height) {
            dialog.AddControl(this);
            ID = id;
            // The name joins the command name and the id, so a command named Open with id 3 gives
            // Open3.
            Name = command.CommandName + id;
            Location = new Point(x, y);
            Size = new Size(width, height);
            Command = command;
            UICommands.UICommandManager.Instance.SetUICommand(this, command);            
        }
        protected override void Dispose(bool disposing) {
            // The finally block makes base.Dispose run even when RemoveTexture throws.
            try{
                if (disposing && textureId != 0) {
                    DialogResourceManager.Instance.RemoveTexture((int)textureId);
                }
            }finally{
                base.Dispose(disposing);
            }
        }
        public virtual int Width {
            get {
                return this.Size.Width;
            }
        }
        public virtual int Height {
            get {
                return this.Size.Height;
            }
        }
    }
}
