namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Threading.Tasks;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A mention view-model interface.
    /// </summary>
    public interface IBaseMentionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets whether this message supports mentions.
        /// </summary>
        /// <remarks>
        /// If set to true, it is expected that the user of the TreeList control will specify the GetMentionsAsync function.
        /// To retrieve mentions from an external source.
        /// </remarks>
        bool AllowMentions { get; set; }

        /// <summary>
        /// Gets or sets a function to retrieve possible mentions for a specified user.
        /// </summary>
        /// <param name="text">Function takes in the current text that the function is called based upon.</param>
        /// <returns>User is expected to return a list of possible mentions based upon the current text. Supports MentionOptions, Users and MentionOptions.</returns>
        Func<string, Task<IEnumerable>> GetMentionsAsync { get; set; }

        /// <summary>
        /// Gets or sets the number of mentions to show.
        /// </summary>
        string MentionsCountFormatString { get; set; }

        /// <summary>
        /// Gets or sets the delay in milliseconds before requesting new mentions from the user provided GetMentionsAsync() method.
        /// </summary>
        OptionDelay MentionsDelay { get; set; }

        /// <summary>
        /// Gets or sets the text that is displayed if there are no mentions.
        /// </summary>
        string NoMentionsText { get; set; }
    }
}
