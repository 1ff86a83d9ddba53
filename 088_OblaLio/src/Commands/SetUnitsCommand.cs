/*
 * Reads a window's primary or secondary units, falling back to the defaults, and submits
 * unit-changing commands through the current session's command executor. SetUnitsCommand runs the
 * base apply with the running-journals units backup flag raised. UserSetUnitsCommand clears that
 * flag and applies. It then captures its primary units and flags in a
 * UserSetUnitsCommandInitializer, which rebuilds an equivalent command for script replay, and it
 * may reset the active window. ShowSectionCommandInitializer snapshots the section mode, plane and
 * current selection for scripting, and turns a change of mode into a replay mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Properties;
using OblaLio.UserInterface;
namespace OblaLio.Commands
{
    /// <summary>
    /// %Command to undoably change the current units settings.
    /// </summary>
    /// <intellisense>
    /// <category>Commands</category>
    /// <summary>
    /// Provides facilities for undoably changing the current units settings.
    /// </summary>
    /// <remarks>
    /// <see cref="SetUnitsCommand"/>
    /// </remarks>
    /// </intellisense>
    public sealed class SetUnitsCommand : AbstractSetUnitsCommand
    {
        /// <summary>
        /// Returns Units.Default when the window is null or has no evaluated object, and also when
        /// the document helper finds no units, so callers never receive null from the helper path.
        /// </summary>
        public static Numeric.IUnits GetUnits(UserInterface.IInteractionWindow window)
        {
            // A non-null window that does not implement IHostWindow makes this cast throw
            // InvalidCastException rather than fall back to the default.
            IEvaluation windowObject = window == null ? null : ((IHostWindow)window).Object;
            if (windowObject == null)
                return Numeric.Units.Default;
            Numeric.IUnits units = DocumentUnitHelper.GetUnits(windowObject);
            if (units == null)
                units = Numeric.Units.Default;
            return units;
        }

        /// <summary>
        /// Mirrors GetUnits for the secondary units: a null window, a missing object or a null
        /// helper result all yield Units.DefaultSecondary.
        /// </summary>
        public static Numeric.IUnits GetUnitsSecondary(UserInterface.IInteractionWindow window)
        {
            IEvaluation windowObject = window == null ? null : ((IHostWindow)window).Object;
            if (windowObject == null)
                return Numeric.Units.DefaultSecondary;
            Numeric.IUnits units = DocumentUnitHelper.GetUnitsSecondary(windowObject);
            if (units == null)
                units = Numeric.Units.DefaultSecondary;
            return units;
        }

        /// <summary>
        /// Submits through Session.Current.ExecuteCommand and returns its result; the alternate and
        /// secondary units reach the base as null.
        /// </summary>
        public static bool Execute(IEvaluation windowObject, Numeric.IUnits units, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings = null)
        {
            return UserInterface.Session.Current.ExecuteCommand(new SetUnitsCommand(windowObject, units, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings));
        }

        /// <summary>
        /// Full overload: all four unit sets and the three flags go unchanged to the base
        /// constructor.
        /// </summary>
        public static bool Execute(IEvaluation windowObject, Numeric.IUnits units, Numeric.IUnits alternateUnits, Numeric.IUnits unitsSecondary, Numeric.IUnits alternateUnitsSecondary, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
        {
            return UserInterface.Session.Current.ExecuteCommand(new SetUnitsCommand(windowObject, units, alternateUnits, unitsSecondary,
                alternateUnitsSecondary, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings));
        }

        /// <summary>
        /// Private, so instances only come from the static Execute overloads.
        /// </summary>
        private SetUnitsCommand(IEvaluation windowObject, Numeric.IUnits units, Numeric.IUnits alternateUnits, Numeric.IUnits unitsSecondary,
            Numeric.IUnits alternateUnitsSecondary, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
            : base(windowObject, units, alternateUnits, unitsSecondary, alternateUnitsSecondary, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings)
        {
        }
        /// <summary>
        /// Chains to the full constructor with null alternate, secondary and alternate-secondary
        /// units.
        /// </summary>
        private SetUnitsCommand(IEvaluation windowObject, Numeric.IUnits units, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
            : this(windowObject, units, null, null,null, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings)
        {
        }


        /// <summary>
        /// Raises DisableBackupOfUnitsForRunningJournals for the duration of base.Apply; the using
        /// block disposes the SetFlag even if base.Apply throws.
        /// </summary>
        public override void Apply()
        {
            using (new SetFlag(ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals, true, true))
            {
                base.Apply();
            }
        }
    }



    /// <summary>
    /// Changes the units applied to a document as a user action that can be recorded and replayed.
    /// </summary>
    /// <intellisense>
    /// <category>Commands</category>
    /// </intellisense>
    public sealed class UserSetUnitsCommand : AbstractSetUnitsCommand, ICommandReplayable
    {
        /// <summary>
        /// The constructor arguments are kept here as well as in the base, so Apply can build a
        /// replay initializer from them afterwards.
        /// </summary>
        private readonly IEvaluation windowObject;
        private readonly Numeric.IUnits units;
        private readonly Numeric.IUnits alternateUnits;
        private readonly Numeric.IUnits unitsSecondary;
        private readonly Numeric.IUnits alternateUnitsSecondary;
        private readonly bool applyToAllFutureDocuments;
        private readonly bool applyToCurrentObject;
        private readonly bool? hasIndependentOverrideSettings;
        /// <summary>
        /// Stays null until Create runs while recording is enabled, or until Apply runs.
        /// </summary>
        private UserSetUnitsCommandInitializer _initializer;

        /// <summary>
        /// Returns null; this command offers no executable for the start phase.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            return null;
        }

        /// <summary>
        /// Returns null before Apply unless Create attached an initializer while script recording
        /// was on.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            return this._initializer;
        }
        /// <summary>
        /// Builds the command without executing it, so the caller decides when to submit it; the
        /// initializer is attached only when the session's script recorder is enabled.
        /// </summary>
        public static UserSetUnitsCommand Create(IEvaluation windowObject, Numeric.IUnits units,
            bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
        {
            UserSetUnitsCommand userSetUnitsCommand = new UserSetUnitsCommand(windowObject, units, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings);

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                userSetUnitsCommand._initializer = new UserSetUnitsCommandInitializer(windowObject, units, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings);
            }

            return userSetUnitsCommand;
        }
        /// <summary>
        /// Submits a command that carries only primary units; the other three unit sets are null.
        /// </summary>
        public static bool Execute(IEvaluation windowObject, Numeric.IUnits units, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
        {
            return UserInterface.Session.Current.ExecuteCommand(new UserSetUnitsCommand(windowObject, units, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings));
        }
        /// <summary>
        /// Passes primary and alternate units; both secondary sets go to the constructor as null.
        /// </summary>
        public static bool Execute(IEvaluation windowObject, Numeric.IUnits units, Numeric.IUnits alternateUnits, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
        {
            return UserInterface.Session.Current.ExecuteCommand(new UserSetUnitsCommand(windowObject, units, alternateUnits, null, null, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings));
        }
        /// <summary>
        /// Full overload; nothing is captured for replay until the command's Apply runs.
        /// </summary>
        public static bool Execute(IEvaluation windowObject, Numeric.IUnits units, Numeric.IUnits alternateUnits, Numeric.IUnits unitsSecondary,
            Numeric.IUnits alternateUnitsSecondary, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
        {
            return UserInterface.Session.Current.ExecuteCommand(new UserSetUnitsCommand(windowObject, units, alternateUnits, unitsSecondary,
                alternateUnitsSecondary, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings));
        }
        /// <summary>
        /// Stores every argument so that Apply can read them after the base constructor has
        /// consumed them.
        /// </summary>
        private UserSetUnitsCommand(IEvaluation windowObject, Numeric.IUnits units, Numeric.IUnits alternateUnits, Numeric.IUnits unitsSecondary,
            Numeric.IUnits alternateUnitsSecondary, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
            : base(windowObject, units, alternateUnits, unitsSecondary, alternateUnitsSecondary, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings)
        {
            this.windowObject = windowObject;
            this.units = units;
            this.alternateUnits = alternateUnits;
            this.unitsSecondary = unitsSecondary;
            this.alternateUnitsSecondary = alternateUnitsSecondary;
            this.applyToAllFutureDocuments = applyToAllFutureDocuments;
            this.applyToCurrentObject = applyToCurrentObject;
            this.hasIndependentOverrideSettings = hasIndependentOverrideSettings;

        }
        /// <summary>
        /// Public so that UserSetUnitsCommandInitializer.GetCommand can rebuild the command; it
        /// chains with null alternate and secondary units and then assigns the same five fields
        /// again.
        /// </summary>
        public UserSetUnitsCommand(IEvaluation windowObject, Numeric.IUnits units,
            bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
            : this(windowObject, units, null, null, null, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings)
        {
            this.windowObject = windowObject;
            this.units = units;
            this.applyToAllFutureDocuments = applyToAllFutureDocuments;
            this.applyToCurrentObject = applyToCurrentObject;
            this.hasIndependentOverrideSettings = hasIndependentOverrideSettings;
        }

        /// <summary>
        /// Unlike SetUnitsCommand.Apply, the backup flag is cleared directly rather than scoped, so
        /// it stays false after this method returns.
        /// </summary>
        public override void Apply()
        {
            if (ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals)
            {
                ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals = false;
            }

            // The base apply runs with the backup flag off, so unit backup for running journals is
            // not suppressed during this change.
            base.Apply();


            // Rebuilt on every Apply, whether or not recording is on, so GetExecutableCommand
            // returns non-null afterwards; it holds only the primary units and the three flags.
            this._initializer = new UserSetUnitsCommandInitializer(windowObject, units, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings);

            // resetWindow is inherited from the base; the reset applies to
            // InteractionWindow.ActiveWindow and is skipped whenever LegacyBehavior.IsLegacy
            // reports true for 1.352.
            if (resetWindow && !LegacyBehavior.IsLegacy(1.352))
            {
                UserInterface.InteractionWindow.ActiveWindow.Reset();
            }
        }


    }


    /// <summary>
    /// This object is used to make it possible to serialize and re-execute a <see cref="UserSetUnitsCommand"/>.
    /// </summary>
    /// <intellisense>
    /// <category>Intellitrace</category>
    /// </intellisense>
    public class UserSetUnitsCommandInitializer : CommandInitializer
    {
        /// <summary>
        /// Gets the reference to the evaluated object.
        /// </summary>
        /// <intellisense>
        /// <category>Properties</category>
        /// <validvalues>
        /// API object
        /// </validvalues>
        /// </intellisense>
        public IEvaluation WindowObject { get; private set; }

        /// <summary>
        /// Gets the units to be used.
        /// </summary>
        /// <intellisense>
        /// <category>Properties</category>
        /// <validvalues>
        /// API object
        /// </validvalues>
        /// </intellisense>
        public Numeric.IUnits Units { get; private set; }
        /// <summary>
        /// Gets a value indicating whether to apply the changes to all future documents.
        /// </summary>
        /// <intellisense>
        /// <category>Properties</category>
        /// <validvalues>
        /// <language>en-us</language>
        /// <para>True</para>
        /// <para>False</para>
        /// </validvalues>
        /// </intellisense>
        public bool ApplyToAllFutureDocuments { get; private set; }
        /// <summary>
        /// Gets a value indicating whether to apply the changes to the current object.
        /// </summary>
        /// <intellisense>
        /// <category>Properties</category>
        /// <validvalues>
        /// <language>en-us</language>
        /// <para>True</para>
        /// <para>False</para>
        /// </validvalues>
        /// </intellisense>
        public bool ApplyToCurrentObject { get; private set; }
        /// <summary>
        /// Gets a value indicating whether the units have independent override settings.
        /// </summary>
        /// <intellisense>
        /// <category>Properties</category>
        /// <language>en-us</language>
        /// <validvalues>
        /// <para>True</para>
        /// <para>False</para>
        /// <para>null</para>
        /// </validvalues>
        /// </intellisense>
        public bool? HasIndependentOverrideSettings { get; private set; }

        /// <summary>
        /// Constructs an Initializer based on the given data.
        /// </summary>
        /// <intellisense>
        /// <category>Creation Methods</category>
        /// <params>
        /// api objects
        /// <para>numeric types</para>
        /// <para>Boolean types</para></params>
        /// </intellisense>
        public UserSetUnitsCommandInitializer(IEvaluation windowObject, Numeric.IUnits units,
            bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
        {
            // Stores the arguments as given without validation; null units or a null window object
            // are carried through to GetCommand.
            WindowObject = windowObject;
            Units = units;
            ApplyToAllFutureDocuments = applyToAllFutureDocuments;   
            ApplyToCurrentObject = applyToCurrentObject;
            HasIndependentOverrideSettings = hasIndependentOverrideSettings;
        }
        /// <summary>
        /// Provides access to the ICommand that is represented by this Initializer
        /// </summary>
        /// <intellisense>
        /// <category>Commands</category>
        /// </intellisense>
        public override ICommand GetCommand()
        {
            // Each call creates a new command through the public constructor, so on replay the
            // alternate and secondary units are null.
            return new UserSetUnitsCommand(WindowObject, Units, ApplyToAllFutureDocuments, ApplyToCurrentObject, HasIndependentOverrideSettings);
        }

    }

    /// <summary>
    /// Script initializer for showing, hiding or solidifying a section plane; it snapshots the
    /// active design context's selection when constructed and rebuilds a ShowSectionCommand on
    /// replay.
    /// </summary>
    public class ShowSectionCommandInitializer : EvalTrackerCommandInitializer, IScripterHasName, IModeScripter, ISketchCommandInitializer
    {
        private readonly IInteractionWindow _window;
        /// <summary>
        /// Backing field for Mode; its setter also updates Name.
        /// </summary>
        private SectionMode? _mode;
        [ScriptParameter(false)]
        public Api.Scripting.IScriptSelectionObject Selection { get; set; }
        /// <summary>
        /// Setting a non-null mode renames the step: Solidify gives Resources.SolidifySketch and
        /// any other mode gives Resources.SetSketchPlane; setting null leaves Name unchanged.
        /// </summary>
        [ScriptParameter(false)]
        public SectionMode? Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                if (value != null)
                {
                    Name = value == SectionMode.Solidify ? Resources.SolidifySketch : Resources.SetSketchPlane;
                }
            }
        }
        /// <summary>
        /// Holds the mode the initializer was built with; ScripterMode compares Mode against it to
        /// detect a later change.
        /// </summary>
        public SectionMode? _oldMode { get; set; }
        public ISectionPlane Plane { get; private set; }
        [ScriptParameter(false)]
        public Geometry.Plane SectionPlane { get; set; }

        public bool ForceShow { get; private set; }
        /// <summary>
        /// Snapshot of the active context's selection points at construction, independent of later
        /// selection changes.
        /// </summary>
        public ICollection<SelectionPoint> PrimeSelectionPoints { get; private set; }
        public SelectionPoint Preselection { get; private set; }

        [ScriptDefineMethod]
        public int MethodId { get; set; }

        /// <summary>
        /// _oldMode is assigned before Mode so both start equal, and ScripterMode reports null
        /// until Mode is changed.
        /// </summary>
        public ShowSectionCommandInitializer(IInteractionWindow window, SectionMode? sectionMode, ISectionPlane sectionPlane = null, bool forceShow = false, bool track = false, Script.ICommandInfo info = null)
            : base(track, info)
        {
            _oldMode = sectionMode;
            Mode = sectionMode;
            Plane = sectionPlane;
            ForceShow = forceShow;
            // Reads the active window's design context, not the window parameter, which is only
            // kept for GetCommand.
            PrimeSelectionPoints = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SelectionPoints;
            Preselection = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().PreselectionPoint;
            // Overwrites the name the Mode setter just assigned, so a fresh initializer is always
            // named Resources.ChangeSketchPlane.
            this.Name = Resources.ChangeSketchPlane;

            _window = window;
            // With no selection, a one-item list of the preselection point is used; that item may
            // be null, and the filter below drops it.
            var selection = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SelectionPoints;
            if (selection == null || selection.Count == 0)
            {
                selection = ListHelper.List(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().PreselectionPoint);
            }

            if (selection != null)
            {
                // Keeps only points that exist and have a target, since a section plane cannot be
                // derived from the others.
                List<SelectionPoint> source = (from p in selection
                    where p != null && p.Target != null
                    select p).ToList();

                if (source.Any())
                {
                    // A plane fitted from the selection; null means the selection does not define
                    // one and no Selection is recorded.
                    var sectionPlan = ToolPlaneFactory.TryGetSectionPlane(source, null);

                    if (sectionPlan != null)
                    {
                        // The selection is scripted only when no explicit plane was given or the
                        // fitted plane coincides with it, so replay reselects geometry that
                        // reproduces the same plane.
                        if ( sectionPlane == null || Geometry.Plane.Coincident(sectionPlan, sectionPlane.Plane))
                        {
                                    Selection =
                                        UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger
                                            .GenerateSelection(source.Cast<ISelectionPoint>().ToList(), wrapEvaluations: false);
                        }
                    }
                }
            }

            // The as cast leaves SectionPlane null when the section plane's Plane is not a
            // Geometry.Plane.
            if (Plane != null)
            {
                this.SectionPlane = Plane.Plane as Geometry.Plane;
            }
        }
        /// <summary>
        /// Returns null when Mode is null, so no command is rebuilt.
        /// </summary>
        public override ICommand GetCommand()
        {
            if (!Mode.HasValue)
                return null;
            return new ShowSectionCommand(_window, Mode.Value, Plane, ForceShow);
        }



        /// <summary>
        /// For example, built with Show and later set to Hide it gives Add; Show changed to
        /// Solidify gives ModifyLastCreated; an unchanged or null mode gives null; any other enum
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        public ReplayMode? ScripterMode
        {
            get
            {
                if (Mode.HasValue && Mode != _oldMode)
                {
                    switch (Mode.Value)
                    {
                        case SectionMode.Hide:
                            return (ReplayMode.Add);
                        case SectionMode.Show:
                        case SectionMode.Solidify:
                            return (ReplayMode.ModifyLastCreated);
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// True only for Hide; a null Mode yields false.
        /// </summary>
        public bool AddToPreScript { get { return Mode == SectionMode.Hide;} }
    }
}
