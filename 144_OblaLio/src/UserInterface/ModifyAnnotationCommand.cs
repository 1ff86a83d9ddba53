using OblaLio.Annotations;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A named command that changes annotations in a window: Prepare runs the prepare delegate (when
    /// given), Apply the modify delegate. Tools apply it again and again while dragging, and may set
    /// the delegate after the command is made.
    /// </summary>
    public class ModifyAnnotationCommand : CharcoaledPreviewCommand
    {
        private readonly string name;
        private readonly ModifyAnnotationDelegate prepareDelegate;

        /// <summary>
        /// Runs modifyDelegate as a command named name; false when the session did not execute it.
        /// </summary>
        public static bool Execute(IInteractionWindow window, ModifyAnnotationDelegate modifyDelegate, string name)
        {
            return Session.Current.ExecuteCommand(new ModifyAnnotationCommand(window, modifyDelegate, name));
        }

        public ModifyAnnotationCommand(IInteractionWindow window, string name)
            : this(window, null, null, name)
        {
        }

        public ModifyAnnotationCommand(IInteractionWindow window, ModifyAnnotationDelegate modifyDelegate, string name)
            : this(window, modifyDelegate, null, name)
        {
        }

        public ModifyAnnotationCommand(IInteractionWindow window, ModifyAnnotationDelegate modifyDelegate, ModifyAnnotationDelegate prepareDelegate, string name)
            : base(window)
        {
            Argument.IsNotNull("name", name);

            ModifyDelegate = modifyDelegate;
            this.prepareDelegate = prepareDelegate;
            this.name = name;
        }

        /// <summary>
        /// The change Apply runs.
        /// </summary>
        public ModifyAnnotationDelegate ModifyDelegate { get; set; }

        /// <summary>
        /// The leader the change created, when it created one.
        /// </summary>
        public ILeader CreatedLeader { get; set; }

        /// <summary>
        /// Set by the tools once the command has run, when its result needs no validation.
        /// </summary>
        public bool SkipValidation { get; set; }

        public override string Name
        {
            get { return name; }
        }

        public override void Prepare()
        {
            base.Prepare();
            if (prepareDelegate != null)
            {
                prepareDelegate(this);
            }
        }

        public override void Apply()
        {
            if (ModifyDelegate != null)
            {
                ModifyDelegate(this);
            }
        }
    }
}
