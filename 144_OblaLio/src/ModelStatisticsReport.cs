using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The debug report of the window's object: how many objects of each kind stand under it (the
    /// deleted ones left out), written to ModelStatistics.txt in the report directory and opened.
    /// </summary>
    static class ModelStatisticsReport
    {
        public static void Write(IInteractionWindow window)
        {
            IEvaluation root = window == null ? null : window.Object;
            if (root == null || root.IsDeleted)
                return;

            var counts = new Dictionary<string, int>();
            Count(root, counts);

            string pathname = Path.Combine(UIReportHelper.GetReportDirectory(), "ModelStatistics.txt");
            using (var writer = new StreamWriter(pathname, false))
            {
                writer.WriteLine("Model statistics of " + root.GetType().Name);
                foreach (KeyValuePair<string, int> count in counts.OrderBy(c => c.Key))
                    writer.WriteLine(count.Key + "\t" + count.Value);
                writer.WriteLine("Total\t" + counts.Values.Sum());
            }
            Process.Start(pathname);
        }

        private static void Count(IEvaluation parent, IDictionary<string, int> counts)
        {
            foreach (IEvaluation child in parent.GetChildren<IEvaluation>())
            {
                if (child.IsDeleted)
                    continue;
                string kind = child.GetType().Name;
                int count;
                counts.TryGetValue(kind, out count);
                counts[kind] = count + 1;
                Count(child, counts);
            }
        }
    }
}
