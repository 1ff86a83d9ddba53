using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Measures the mass properties of bodies (every body of the window's part, or one body) and writes them to
    /// the journal as a mass properties validation: a begin marker, one <c>ValidateMassProperties=...</c> step a
    /// body, an end marker. When a journal is replayed, its end marker compares the values the journal lists
    /// with the ones this command measured then (<see cref="MassPropertiesInfoList"/>).
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class RegenerateMassPropertiesValidationCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IEvaluation body;
        private readonly List<JournalMassPropertiesInfo> massPropertiesInfoList = new List<JournalMassPropertiesInfo>();

        /// <param name="body">the body to measure; null for every body of the window's part</param>
        public RegenerateMassPropertiesValidationCommand(IInteractionWindow window, IEvaluation body)
        {
            this.window = window;
            this.body = body;
        }

        /// <summary>
        /// Measures every body of the window's part.
        /// </summary>
        public static bool Execute(IInteractionWindow window)
        {
            return Execute(window, null);
        }

        /// <summary>
        /// Measures one body (every body of the window's part when it is null).
        /// </summary>
        public static bool Execute(IInteractionWindow window, IEvaluation body)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new RegenerateMassPropertiesValidationCommand(window, body));
        }

        /// <summary>
        /// The mass properties measured, a body each, in the order they are written.
        /// </summary>
        public List<JournalMassPropertiesInfo> MassPropertiesInfoList
        {
            get { return massPropertiesInfoList; }
        }

        public string Name
        {
            get { return "Regenerate Mass Properties Validation"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            massPropertiesInfoList.Clear();
            foreach (INominalBody nominalBody in GetBodies())
            {
                if (nominalBody.IsDeleted)
                    continue;
                MassProperties? properties = NominalMassProperties.TryCreate(nominalBody);
                if (!properties.HasValue)
                    continue;
                MassProperties.Properties volume = properties.Value.VolumeOrAreaProperties;
                Point3D center = volume.Center;
                double surfaceArea = 0;
                foreach (INominalFace face in nominalBody.Faces)
                    surfaceArea += face.Area;
                massPropertiesInfoList.Add(new JournalMassPropertiesInfo(GetHierName(nominalBody), volume.Amount,
                    center.X, center.Y, center.Z, surfaceArea, IsLayout(nominalBody), nominalBody));
            }
        }

        public void Complete()
        {
            // Replay compares its journal's values with this command's list.
            JournalManager.Instance.JournalValidateClass = this;
            JournalManager.Instance.JournalMassPropertiesValidateClass = this;

            string header = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            JournalManager.Instance.WriteToJournal(JournalManager.BuildJournalValidateContents(this, header, "BeginMarker"));
            foreach (JournalMassPropertiesInfo info in massPropertiesInfoList)
                JournalManager.Instance.WriteToJournal(header + ";ValidateMassProperties=" + info);
            JournalManager.Instance.WriteToJournal(JournalManager.BuildJournalValidateContents(this, header, "EndMarker"));
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Opens the validation's steps (replay starts a new list).
        /// </summary>
        public void BeginMarker()
        {
        }

        /// <summary>
        /// Closes the validation's steps (replay compares the lists).
        /// </summary>
        public void EndMarker()
        {
        }

        private IEnumerable<INominalBody> GetBodies()
        {
            if (body != null)
            {
                INominalBody nominalBody = body as INominalBody;
                if (nominalBody != null)
                    yield return nominalBody;
                yield break;
            }
            IPart part = window.Object as IPart;
            if (part == null)
                yield break;
            foreach (INominalBody nominalBody in part.WalkChildren<INominalBody>())
                yield return nominalBody;
        }

        /// <summary>
        /// The body's name after the names of the components above it, joined by "/".
        /// </summary>
        private static string GetHierName(INominalBody nominalBody)
        {
            List<string> names = new List<string>();
            names.Add(nominalBody.GetName() ?? string.Empty);
            for (IEvaluation parent = nominalBody.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is IComponent)
                    names.Insert(0, parent.GetName() ?? string.Empty);
            }
            return string.Join("/", names);
        }

        /// <summary>
        /// A layout body: a single face, or a surface body.
        /// </summary>
        private static bool IsLayout(INominalBody nominalBody)
        {
            return nominalBody.Faces.Count == 1 || NominalBody.IsSurface(nominalBody);
        }
    }
}
