/*
 * Changes one window's background to a scene background preset, a solid color or a named
 * environment, and runs the change through the session's command pipeline so it is journaled and
 * can be undone. Each static Execute overload builds a command and passes it to
 * Session.Current.ExecuteCommand. Apply then applies at most one of the three settings and records
 * an undo action first. The nested Options struct is the journal form of the arguments: Signature
 * serializes the three values to XML through string proxy properties, and the Options overload of
 * Execute accepts that same struct.
 */
using System;
using System.Drawing;

using OblaLio.Xml.Serialization;
using OblaLio.UserInterface;
using OblaLio.UICommands;

namespace OblaLio.Commands
{
    public class ChangeWindowBackgroundCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// XML form of the command's arguments. The serializer skips each nullable field and writes
        /// its string proxy property instead, where an empty element stands for null.
        /// </summary>
        [Serializable]
        public struct Options
        {
            [System.Xml.Serialization.XmlIgnore]
            public SceneBackground? Background;

            [System.Xml.Serialization.XmlIgnore]
            public Color? BackgroundColor;

            [System.Xml.Serialization.XmlIgnore]
            public string Environment;


            [System.Xml.Serialization.XmlElement("Background")]
            public string BackgroundString
            {
                get
                {
                    // A missing background is written as an empty string, which the setter reads
                    // back as null.
                    if (Background == null) return "";
                    return StringHelper.ConvertToInvariantString(Background);
                }
                set
                {
                    // If the text cannot be converted, the exception is dropped and Background
                    // keeps the value it already had. On a freshly created struct that value is
                    // null, so an unreadable element acts like an absent one.
                    try
                    {
                        if (string.IsNullOrEmpty(value))
                            Background = null;
                        else
                            Background = StringHelper.ConvertFromInvariantStringTo<SceneBackground>(value);
                    }
                    catch (Exception) { }
                }
            }

            [System.Xml.Serialization.XmlElement("BackgroundColor")]
            public string BackgroundColorString
            {
                get
                {
                    // Uses the same empty-string-means-null rule as BackgroundString, with the
                    // same silent handling of unreadable text in the setter.
                    if (BackgroundColor == null) return "";
                    return StringHelper.ConvertToInvariantString(BackgroundColor);
                }
                set
                {
                    try
                    {
                        if (string.IsNullOrEmpty(value))
                            BackgroundColor = null;
                        else
                            BackgroundColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                    }
                    catch (Exception) { }
                }
            }

            [System.Xml.Serialization.XmlElement("Environment")]
            public string EnvironmentString
            {
                get
                {
                    // An empty environment name and a null one both serialize as an empty string.
                    // After a round trip, an empty name therefore comes back as null.
                    if (Environment == null) return "";
                    return Environment;
                }
                set
                {
                    try
                    {
                        if (string.IsNullOrEmpty(value))
                            Environment = null;
                        else
                            Environment = value;
                    }
                    catch (Exception) { }
                }
            }

            public Options(SceneBackground? background, Color? backgroundColor, string environment) {
                Background = background;
                BackgroundColor = backgroundColor;
                Environment = environment;
            }
        }

        private IInteractionWindow window;
        private SceneBackground? background;
        private Color? backgroundColor;
        private string environment;

        /// <summary>
        /// The three single-value overloads each set one argument and leave the other two null.
        /// Passing a null environment string leaves all three null, and Apply then does nothing.
        /// </summary>
        public static bool Execute(IInteractionWindow window, SceneBackground background)
        {
            return Session.Current.ExecuteCommand(new ChangeWindowBackgroundCommand(window, background, null, null) );
        }

        public static bool Execute(IInteractionWindow window, Color color)
        {
            return Session.Current.ExecuteCommand(new ChangeWindowBackgroundCommand(window, null, color, null));
        }

        public static bool Execute(IInteractionWindow window, string environment)
        {
            return Session.Current.ExecuteCommand(new ChangeWindowBackgroundCommand(window, null, null, environment));
        }

        /// <summary>
        /// Options may carry several values at once, but Apply uses only the first non-null one,
        /// checked in the order background, color, environment.
        /// </summary>
        public static bool Execute(IInteractionWindow window, Options options)
        {
            return Session.Current.ExecuteCommand(new ChangeWindowBackgroundCommand(window, options));
        }

        private ChangeWindowBackgroundCommand(IInteractionWindow window, SceneBackground? background, Color? color, string environment)
        {
            this.window = window;

            this.background = background;
            this.backgroundColor = color;
            this.environment = environment;
        }

        private ChangeWindowBackgroundCommand(IInteractionWindow window, Options options)
        {
            this.window = window;
            this.background = options.Background;
            this.backgroundColor = options.BackgroundColor;
            this.environment = options.Environment;
        }

        public string Name
        {
            // The display name is the text of the ChangeDesignBackground UI command, so it follows
            // that command's wording.
            get { return UICommandManager.Instance.GetUICommand("ChangeDesignBackground").Text; } 
        }

        public void Prepare() { }

        /// <summary>
        /// Precedence example: Options with both a color and an environment set changes only the
        /// color. With nothing set, no undo action is added and the window is left untouched.
        /// </summary>
        public void Apply()
        {
            if (background != null)
            {
                // The undo action is given only the window's Id. It is registered before the
                // window changes, so it is added while the old background is still in place.
                Session.Current.AddUndoAction(new UndoChangeWindowBackground(window.Id), UndoActionType.None);
                window.ChangeBackground(background.Value, false);
            }
            else if (backgroundColor != null)
            {
                Session.Current.AddUndoAction(new UndoChangeWindowBackgroundColor(window.Id), UndoActionType.None);
                window.ChangeBackgroundColor(backgroundColor.Value, false);
            }
            else if (environment != null)
            {
                Session.Current.AddUndoAction(new UndoChangeWindowBackgroundEnvironment(window.Id), UndoActionType.None);
                window.ChangeBackgroundEnvironment(environment, false);
            }
        }

        public void Finally(bool succeeded) { }
        public void Complete() { }

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            // Rebuilds an Options from the stored fields, so the journaled XML holds exactly the
            // values Apply uses, with null values written as empty elements.
            get { return XmlNoNamespaceWriter.ToXmlString(new Options(background, backgroundColor, environment)); }
        }

        public bool IsJournaledBeforeExecuted { get => true; }
    }
}
