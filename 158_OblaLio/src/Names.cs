using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
	public class Names
	{
		private static string GetName<THasName>(THasName hasName) where THasName : IHasName
		{
			return hasName.Name;
		}

		public static string GetUniqueName<THasName>(IEnumerable<THasName> otherNames, string name) where THasName : IHasName
		{
			return Names.GetUniqueName(otherNames.Convert<THasName, string>(GetName<THasName>), name);
		}

		public static string GetUniqueName(IEnumerable<string> otherNames, string name)
		{
			return GetUniqueName(otherNames, name, true);
		}

		/// <summary>
		/// Gets the postfix necessary to make a name unique (unique being defined by not repeating an elemnt in
		/// otherNames). 
		/// </summary>
		/// <typeparam name="THasName">Type that implements IHasName, used to get the name.</typeparam>
		/// <param name="otherNames">The list of names to check against.</param>
		/// <param name="name">The full name of the string that must be unique.</param>
		/// <param name="newNumber">The number that when placed in the postFixer provided by this method (eg name + postFixer)
		/// will make a unique name within otherNames.</param>
		public static void GetUniqueNamePostfix<THasName>(IEnumerable<THasName> otherNames, string name, out int newNumber) where THasName : IHasName
		{ 
			Names.GetUniqueNamePostfix(otherNames.Convert<THasName, string>(GetName<THasName>), name, out newNumber);
		}

		/// <summary>
		/// Gets the postfix necessary to make a name unique (unique being defined by not repeating an elemnt in
		/// otherNames). 
		/// </summary>
		/// <param name="otherNames">The list of names to check against.</param>
		/// <param name="name">The full name of the string that must be unique.</param>
		/// <param name="newNumber">The number that when placed in the postFixer provided by this method (eg name + postFixer)
		/// will make a unique name within otherNames.</param>
		public static void GetUniqueNamePostfix(IEnumerable<string> otherNames, string name, out int newNumber)
		{
			string rootName;
			int rootCopyCount;
			SplitName(name, out rootName, out rootCopyCount);

			int existingCopyCount = 0;
			foreach (var otherName in otherNames)
			{
				if (!String.IsNullOrEmpty(otherName))
				{
					int number;
					if (TryGetNameNumber(name, otherName, out number))
					{
						if (number > existingCopyCount)
						{
							existingCopyCount = number;
						}
					}
				}
			}

			newNumber = existingCopyCount + 1;
		}

		public static string FormatUniqueNameFromPostfix(string name, int newNumber)
		{
			return FormatUniqueNameFromPostfix(name, true, newNumber, false);
		}

		/// <summary>
		/// Use after GetUniqueNamePostfix, this method will format the root name and the returned newpostFix
		/// into a string like rootName + postfix or rootName postfix=
		/// </summary>
		/// <param name="name">The root name to format.</param>
		/// <param name="newNumber">The number from the out parameter of GetUniqueNamePostfix.</param>
		/// <param name="addSpace">Set if a space should separate the root name from the postfix.</param>
		/// <returns></returns>
		public static string FormatUniqueNameFromPostfix(string name, bool addTrailingOne, int newNumber, bool addSpace)
		{
			if (newNumber == 1 && !addTrailingOne)
			{
				return name;
			}
			else if (addSpace)
			{
				return string.Format("{0} {1}", name, newNumber);
			}
			else
			{
				return string.Format("{0}{1}", name, newNumber);
			}
		}

		public static string GetUniqueName(IEnumerable<string> otherNames, string name, bool addTrailingOne, bool addSpace = false)
		{
			int newNumber;

			GetUniqueNamePostfix(otherNames, name, out newNumber);
			return FormatUniqueNameFromPostfix(name, addTrailingOne, newNumber, addSpace);
		}

		private static bool TryGetNameNumber(string name, string otherName, out int number)
		{
			if (otherName.StartsWith(name, StringComparison.CurrentCultureIgnoreCase))
			{
				if (name.Length == otherName.Length)
				{
					number = 1;
					return true;
				}
				else if (int.TryParse(otherName.Substring(name.Length), out number))
				{
					return true;
				}
			}
			return TryGetHelper.Failed(out number);
		}

		public static string GetCopyName<THasName>(IEnumerable<THasName> otherNames, string name) where THasName : IHasName
		{
			return Names.GetCopyName(otherNames.Select(obj => obj.Name), name);
		}
		
		public static string GetCopyName(IEnumerable<string> otherNames, string name)
		{
			string rootName;
			int rootCopyCount;
			SplitName(name, out rootName, out rootCopyCount);

			string upperRootName = rootName.ToUpper();

			int existingCopyCount = 0;
			foreach (string otherName in otherNames)
			{
				string otherRootName;
				int otherRootCopyCount;
				SplitName(otherName, out otherRootName, out otherRootCopyCount);

				if (otherRootName.ToUpper() == upperRootName)
				{
					if (otherRootCopyCount > existingCopyCount)
					{
						existingCopyCount = otherRootCopyCount;
					}
				}
			}

			if (existingCopyCount == 0)
			{
				return string.Format(Resources.NameCopy, rootName);
			}
			return string.Format(Resources.NameCopyWithNumber, rootName, ++existingCopyCount);
		}

		private static void SplitName(string name, out string rootName, out int copyCount)
		{
			const string copyText = " Copy";
			int index = name.LastIndexOf(copyText);
			if (index < 0)
			{
				rootName = name;
				copyCount = 0;
			}
			else
			{
				int start = index + copyText.Length;
				if (start < name.Length)
				{
					if (!int.TryParse(name.Substring(start), out copyCount))
					{
						rootName = name;
						copyCount = 0;
						return;
					}
				}
				else
				{
					copyCount = 1;
				}
				rootName = name.Substring(0, index).Trim();
			}
		}


		/// <summary>
		/// Returns a new string whose characters have are all valid file path characters.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string ValidateName(string name)
		{
			return Regex.Replace(name, @"[\\/:*?""<>|]", "_");
		}

		/// <summary>
		/// Returns a new string whose characters replace unicode characters for certain ASCII characters and take out invalid
		/// characters for saving an AutoCAD file.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string ValidateAutoCADName(string name)
		{
			if (String.IsNullOrEmpty(name))
			{
				return String.Empty;
			}
			return name.Replace('"', '”')
                .Replace('*', '•')
                .Replace(',', '‚')
                .Replace('/', '⁄')
                .Replace(':', '″')
                .Replace(';', '‴')
                .Replace('<', '˂')
                .Replace('=', '‖')
                .Replace('>', '˃')
                .Replace('?', '¿')
                .Replace('\\', '∖')
                .Replace('`', '‘')
                .Replace('|', '†');
		}

	}
}
