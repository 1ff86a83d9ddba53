/*
 * Loads an embedded JSON list of country code and name pairs once, in the static constructor, and
 * looks up a code by its country name.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using System.Reflection;

namespace IxdaNo.Utilities
{
    public class CountryCodeItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public static class CountryCodes
    {
        private static readonly CountryCodeItem[] codeItems;
        static CountryCodes()
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("IxdaNo.Resources.CountryCodes.data_json.json"))
            using (StreamReader reader = new StreamReader(stream))
            {
                codeItems = JsonConvert.DeserializeObject<CountryCodeItem[]>(reader.ReadToEnd());
            }
        }

        public static string TwoLetterCode(string name)
        {
            var shortCountryCode = string.Empty;
            // Names are compared exactly and case-sensitively; an unmatched name yields null,
            // replacing the empty string assigned above.
            shortCountryCode = codeItems.FirstOrDefault(i => i.Name == name)?.Code;
            return shortCountryCode;
        }
    }
}
