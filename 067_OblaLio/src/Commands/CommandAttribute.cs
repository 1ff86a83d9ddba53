namespace OblaLio.Commands
{
    using System;

    /// <summary>
    /// An attribute class to specify command UI parameters. The client adds attributes like <see cref="TextAttribute"/> or <see cref="IconAttribute"/> directly to the command class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CommandAttribute : Attribute
    {
        /// <summary>
        /// This is the default value for this attribute when it is designed. It will already be on the command when it gets reflected for keytips and ribbons.
        /// </summary>
        public static readonly CommandAttribute Default = new CommandAttribute();

        /// <summary>
        /// The auto complete
        /// </summary>
        private bool autoComplete;
        /// <summary>
        /// Indicates whether this is command that will save an undo state <see cref="Document.SaveUndoState"/>. This parameter defaults to true.
        /// </summary>
        private bool modifiesDocument = true;

        /// <summary>
        /// The _is dynamic
        /// </summary>
        private bool isDynamic;
        /// <summary>
        /// The skip global definition updates on apply
        /// </summary>
        private bool skipGlobalDefinitionUpdatesOnApply;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandAttribute"/> class.
        /// </summary>
        public CommandAttribute()
        {
        }

        /// <summary>
        /// Gets or sets the automatic complete
        /// </summary>
        /// <value>The automatic complete</value>
        public bool AutoComplete
        {
            get { return this.autoComplete; }
            set { this.autoComplete = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [modifies document].
        /// </summary>
        /// <value><c>true</c> if [modifies document]; otherwise, <c>false</c>.</value>
        public bool ModifiesDocument
        {
            // Defaults to true, so a command counts as modifying the document unless it sets this
            // to false.
            get { return this.modifiesDocument; }
            set { this.modifiesDocument = value;  }
        }

        /// <summary>
        /// Gets or sets the is dynamic.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dynamic; otherwise, <c>false</c>.
        /// </value>
        public bool IsDynamic
        {
            get { return this.isDynamic; }
            set { this.isDynamic = value; }
        }

        /// <summary>
        /// Indicates whether this command needs to care about updating definitions after it's Apply() method is called.  Default value is false.
        /// </summary>
        public bool SkipGlobalDefinitionUpdatesOnApply
        {
            // Defaults to false, so definition updates run after Apply unless a command opts out.
            get { return this.skipGlobalDefinitionUpdatesOnApply; }
            set { this.skipGlobalDefinitionUpdatesOnApply = value; }
        }
    }
}
