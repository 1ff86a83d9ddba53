using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// Produces successive datum letters. The label list holds characters least significant first,
	/// so "AB" is stored as B, A.
	/// </summary>
	public class LabelGenerator
	{
		private static int utf32A = char.ConvertToUtf32("A", 0);
		private static int utf32I = char.ConvertToUtf32("I", 0);
		private static int utf32O = char.ConvertToUtf32("O", 0);
		private static int utf32Q = char.ConvertToUtf32("Q", 0);
		private static int utf32X = char.ConvertToUtf32("X", 0);
		private static int utf32Z = char.ConvertToUtf32("Z", 0);

		private GDTStandard standard;
		private List<int> label = new List<int>();

		private LabelGenerator(GDTStandard standard, string start = null)
		{
			this.standard = standard;

			if (!IsValidLabel(standard, start))
			{
				// The counter is seeded one code point below "A", so the first call to Next yields
				// "A".
				label.Add(utf32A - 1);
				return;
			}

			// seed the starting label
			for (int i = start.Length - 1; i > -1; i--)
			{
				// The start string is stored reversed so that index 0 is the rightmost,
				// fastest-changing character.
				label.Add(char.ConvertToUtf32(start, i));
			}
		}

		/// <summary>
		/// A valid label is non-empty, uses only A to Z, and never contains I, O or Q. Under
		/// Y14.5M-1982, X is also excluded and every character must be the same letter, as in "BB".
		/// </summary>
		private static bool IsValidLabel(GDTStandard standard, string label)
		{
			// eliminate obvious cases
			if (label == null || label.Length < 1)
			{
				return false;
			}

			// iterate over every character
			int sub = 0;
			for (int i = 0; i < label.Length; i++)
			{
				int utf32 = char.ConvertToUtf32(label, i);

				// eliminate non-letters
				if (utf32 < utf32A || utf32 > utf32Z)
				{
					return false;
				}

				// reject I, O, and Q
				if (utf32 == utf32I || utf32 == utf32O || utf32 == utf32Q)
				{
					return false;
				}

				// if using pre 1996 standard
				if (standard == GDTStandard.Y14_5M_1982)
				{
					// reject X as well
					if (utf32 == utf32X)
					{
						return false;
					}

					// Under this standard the first character sets the letter that all the others
					// must repeat.
					if (i == 0)
					{
						// get the letter from the first character
						sub = utf32;
					}
					else if (utf32 != sub)
					{
						// verify all other characters are the same letter
						return false;
					}
				}
			}

			// all characters passed, valid label
			return true;
		}

		private string Next
		{
			get
			{
				string next = string.Empty;
				if (standard == GDTStandard.Y14_5M_1982)
				{
					do
					{
						// Increments the shared letter, stepping past I, O, Q and X. For example,
						// H becomes J.
						label[0] += 1;
						if (label[0] == utf32I || label[0] == utf32O || label[0] == utf32Q || label[0] == utf32X)
						{
							continue;
						}
						break;
					} while(true);

					// Past Z, the label grows by one and restarts at A. For example, "ZZ" becomes
					// "AAA".
					if (label[0] > utf32Z)
					{
						for (int i = 0; i < label.Count; i++)
						{
							label[i] = utf32A;
						}
						label.Add(utf32A);
					}
					else
					{
						// sync the remaining characters
						for (int i = 1; i < label.Count; i++)
						{
							// Keeps every position equal to the first, so "CC" becomes "DD".
							label[i] = label[0];
						}
					}
				}
				else
				{
					for (int i = 0; i < label.Count; i++)
					{
						label[i] += 1;

						// eliminate I, O, and Q
						if (label[i] == utf32I || label[i] == utf32O || label[i] == utf32Q)
						{
							// Undoing the loop step re-increments the same position, so a skipped
							// letter moves straight on. For example, "H" becomes "J".
							i--;
							continue;
						}

						// are we done yet?
						if (label[i] <= utf32Z)
						{
							break;
						}

						// roll over and move to the next character
						label[i] = utf32A;

						if (i == label.Count - 1)
						{
							// A carry out of the most significant position adds a new one. For
							// example, "Z" becomes "AA".
							label.Add(utf32A);
							break;
						}
					}
				}

				// iterate backwards and append
				for (int i = label.Count - 1; i > -1; i--)
				{
					next += char.ConvertFromUtf32(label[i]);
				}

				return next;
			}
		}

		/// <summary>
		/// Checks if <paramref name="label"/> is a valid label given the project's <see cref="GDTStandard"/>, and has not been previously used in <paramref name="parent"/>.
		/// </summary>
		/// <param name="parent"><see cref="Part">The part to check for duplicate labels</see>.</param>
		/// <param name="label">The <see cref="string">string</see> to check for validity.</param>
		/// <returns>A bool indicating validity.</returns>
		public static bool IsValidLabel(IPart parent, string label)
		{
			var vol = (IEvaluation)parent;

			// The part's detail settings select the drafting standard that the character rules are
			// checked against.
			if (!IsValidLabel((GDTStandard)((IUserDetailSettings)DetailSettingsHelper.GetSettings(vol)).GDTStandard, label))
			{
				// label is invalid
				return false;
			}

			// A part that is no longer alive never accepts a label.
			if (!NominalHelper.IsAlive(parent))
			{
				return false;
			}

			// check datum features for duplicate label
			foreach (var feature in parent.GetChildren<IDatumFeature>())
			{
				if (feature.Label == label)
				{
					return false;
				}
			}

			// check designated extremities for duplicate labels
			foreach (var feature in parent.GetChildren<IFeatureControlFrame>())
			{
				if (feature.TryGetDesignatedExtremities(out var start, out var end))
				{
					// Both ends of a designated extremity count as used labels.
					if (start.Label == label || end.Label == label) return false;
				}
			}

			// check between measurements for duplicate labels
			foreach (var feature in parent.GetChildren<IBetweenFeature>())
			{
				if (feature.FromLabel == label || feature.ToLabel == label) return false;
			}

			// looks good to me
			return true;
		}

		/// <summary>
		/// Gets the next valid datum feature label for the specified <see cref="Part">parent</see>.
		/// If there are datum features, it will return last feature's label incremented by 1, skipping "I", "O" and "Q".
		/// If not, it uses the parent's GD&amp;T Standard to determine what the next available label is.
		/// </summary>
		/// <param name="parent">The <see cref="Part">part</see> from which to retrieve the <see cref="string">last datum feature label</see>.</param>
		/// <returns>The <see cref="string">string</see> name of the next available datum feature label.</returns>
		public static string GetNextLabel(IPart parent)
		{
			return GetNextLabels(parent, 1)[0];
		}

		/// <summary>
		/// Gets the next N valid datum feature labels for the specified <see cref="Part">parent</see>.
		/// </summary>
		/// <param name="parent">The <see cref="Part">part</see> from which to retrieve the N <see cref="string">last datum feature labels</see>.</param>
		/// <param name="n">The total number of labels to create</param>
		/// <returns>The N <see cref="string">string</see> names of the new datum feature labels.</returns>
		public static string[] GetNextLabels(IPart parent, int n)
		{
			if (n < 1)
			{
				// welp, empty
				return new string[0];
			}

			string[] order = new string[n];

			// With no part there is nothing to avoid, so every requested label is "A".
			if (parent == null)
			{
				for (int i = 0; i < n; i++)
				{
					order[i] = "A";
				}

				return order;
			}

			var vol = (IEvaluation)parent;

			// get all datum labels and GD&T annotation labels
			List<string> all = new List<string>();
			foreach (var feature in parent.GetChildren<IDatumFeature>())
			{
				all.Add(feature.Label);
			}
			foreach (var feature in parent.GetChildren<IFeatureControlFrame>())
			{
				if (feature.TryGetDesignatedExtremities(out var start, out var end))
				{
					all.Add(start.Label);
					all.Add(end.Label);
				}
			}
			foreach (var feature in parent.GetChildren<IBetweenFeature>())
			{
				all.Add(feature.FromLabel);
				all.Add(feature.ToLabel);
			}

			// get the longest label
			int length = -1;
			HashSet<string> l = new HashSet<string>();
			foreach (var label in all)
			{
				if (length < label.Length)
				{
					l.Clear();
					length = label.Length;
				}
				else if (length > label.Length)
				{
					continue; // skip it
				}

				l.Add(label);
			}

			// get the highest label
			string last = l.Max();

			// create the generator
			var gen = new LabelGenerator((GDTStandard)((IUserDetailSettings)DetailSettingsHelper.GetSettings(vol)).GDTStandard, last);

			// build the list of orders
			for (int i = 0; i < n; i++)
			{
				order[i] = gen.Next;
			}

			return order;
		}
	}
}
