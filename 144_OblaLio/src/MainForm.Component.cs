/*
 * Builds the enquiry-line XML for a parts basket and links the selected part to an online
 * component store and a parts data web service. For each basket entry, DecideInfoNumber first runs
 * the article-id and manufacturer-part-number writers with a null TextWriter to see which
 * identifiers exist, and WriteEntry then writes them. Store basket URLs come from the DSM locale:
 * GetTargetURL stores dsmLocale, countryCode and languageCode in shared members, and GetBOMUrl
 * reads languageCode from them, so the members must be set before the lookup. Datasheets are found
 * through the shared pdlManufacturers map, which RsGetManufacturersList fills on first use, then
 * through a per-part files list, and are downloaded into %TEMP% and opened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Environment = System.Environment;

namespace OblaLio
{
	public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, OblaLio.UserInterface.ILoupe, OblaLio.UserInterface.IScreenKeys, IRadialMenu, IMainForm
	{
		/// <summary>
		/// Writes one enquiry-line element for a basket entry whose key is the description and
		/// whose value carries the part and quantity. Entries without a part, or with nothing to
		/// identify them by, produce no output. Example for form 4: enquiry-line, then
		/// enquiry-info4 holding rs-article-id, manufacturer-part-number and qty, its closing tag,
		/// then an empty other-info.
		/// </summary>
		private static void WriteEntry(TextWriter tw, KeyValuePair<string, PartInfo> entry)
		{
			IPart part = entry.Value.part;
			if (part is null) return;
			IDocument doc;
			// For an occurrence the document comes from its master's evaluation context; any other
			// part must itself implement IEvaluation or the cast throws.
			if (part is PartOcc partOcc)
			    doc = ((IEvaluation)partOcc.Master).Context.Document;
			else
				doc = ((IEvaluation)part).Context.Document;

			// The form is decided before anything is written, so a -1 result leaves the writer
			// untouched and no half-open element is produced.
			int infoNumber = DecideInfoNumber(entry);
			if(infoNumber == -1) return;
			tw.WriteLine("  <enquiry-line>\n    <enquiry-info" + infoNumber + ">");

			// The number chooses which child elements appear and in what order; the same number is
			// written into the closing tag, so both tags always match.
			switch (infoNumber)
			{
				case 1 :
					WriteRSArticleID(tw, entry, doc);
					WriteQty(tw, entry.Value.quantity);
					break;
				case 2:
					WriteManufacturerPartNumber(tw, entry, doc, part);
					WriteQty(tw, entry.Value.quantity);
					break;
				case 3 :
					WriteDescription(tw, entry);
					WriteQty(tw, entry.Value.quantity);
					break;
				case 4:
					WriteRSArticleID(tw, entry, doc);
					WriteManufacturerPartNumber(tw, entry, doc, part);
					WriteQty(tw, entry.Value.quantity);
					break;
				case 5:
					WriteRSArticleID(tw, entry, doc);
					WriteQty(tw, entry.Value.quantity);
					break;
				case 6:
					WriteRSArticleID(tw, entry, doc);
					WriteManufacturerPartNumber(tw, entry, doc, part);
					WriteDescription(tw, entry);
					WriteQty(tw, entry.Value.quantity);
					break;
				case 7:
					WriteManufacturerPartNumber(tw, entry, doc, part);
					WriteQty(tw, entry.Value.quantity);
					WriteDescription(tw, entry);
					break;
				default:
					break;
			}
			tw.WriteLine("    </enquiry-info" + infoNumber + ">");
			WriteOtherInfo(tw, entry);
			tw.WriteLine("  </enquiry-line>");
		}

		private static void WriteQty(TextWriter tw, int value)
		{
			tw.WriteLine("      <qty>" + value + "</qty>");
		}

		/// <summary>
		/// Returns the key even when tw is null. SecurityElement.Escape replaces the XML special
		/// characters (&lt;, &gt;, &amp;, quotes, apostrophe), so the description stays plain text
		/// inside the element.
		/// </summary>
		private static string WriteDescription(TextWriter tw, KeyValuePair<string, PartInfo> entry)
		{
			if (tw != null)
			{
				tw.WriteLine("      <description>" + System.Security.SecurityElement.Escape(entry.Key) + "</description>");
			}
			return entry.Key;
		}

		/// <summary>
		/// Finds the article id from the part's properties and falls back to the IDF part number
		/// tag. With a null writer it only computes the value, which is how DecideInfoNumber uses
		/// it. A part that is not a PartOcc yields null from the cast, so GetKeyAttribute returns
		/// empty and only the IDF fallback can supply an id.
		/// </summary>
		private static string WriteRSArticleID(TextWriter tw, KeyValuePair<string, PartInfo> entry, IDocument doc)
		{
			// Get the RS article ID
			var keyAttribute = GetKeyAttribute(doc, entry.Value.part as PartOcc, false);
			// When Part has no RS article ID and instead
			//  it has IDF-Descriptions part number
			//  then we must find the Rspn value and set
			//  key attribute from it.
			if (!string.IsNullOrEmpty((entry.Value).PartNumber) && string.IsNullOrEmpty(keyAttribute))
			{
				var retVal = ParseIdfPartNumber(entry, idfRspnTag);
				
				if (!string.IsNullOrEmpty(retVal))
				{
					keyAttribute = retVal;
				}
			}
			
			// Values shorter than five characters are returned but not written: "1234" is dropped
			// while "12345" is written. DecideInfoNumber uses the same threshold, so forms 1 and 4
			// are chosen only when this element is actually written.
			if (keyAttribute.Length >= 5 && tw != null)
			{
				tw.WriteLine("      <rs-article-id>" + keyAttribute + "</rs-article-id>");
            }

			return keyAttribute;
		}

		/// <summary>
		/// Callers check that PartNumber is non-empty first; calling Split on a null string would
		/// throw.
		/// </summary>
		private static string ParseIdfPartNumber(KeyValuePair<string, PartInfo> entry, string searchStr)
		{
			return ParseIdfPartNumber(entry.Value.PartNumber, searchStr);
		}

		/// <summary>
		/// Splits the part number on single spaces and looks for the first token that starts with
		/// searchStr. The result is that token with every occurrence of searchStr removed. Example
		/// with a tag T: "ABC Tx12 Ty" gives "x12".
		/// </summary>
		private static string ParseIdfPartNumber(string partNumber, string searchStr)
		{
			const char splitter = ' ';
			var flagExists = false;
			var searchTag = string.Empty;

			var searchStrArr = partNumber.Split(new[] {splitter});

			if (searchStrArr.Length > 0)
			{
				foreach (var s in searchStrArr)
				{
					if (s.StartsWith(searchStr))
					{
						flagExists = true;
						searchTag = s.Replace(searchStr, String.Empty);
						break;
					}
				}
			}

			if (flagExists)
			{
				return searchTag;
			}

			// No tagged token was found: the article-id lookup gets an empty string, so
			// WriteRSArticleID keeps its own empty value.
			if (searchStr == idfRspnTag)
			{
				return string.Empty;
			}

			// For the manufacturer lookup, the untagged words are joined back together. The
			// pattern is not anchored, so it drops any token containing a slash followed by a
			// letter or digit: "LM358 /X:1 DIP" becomes "LM358 DIP".
			if (searchStr == idfMpnTag)
			{
				var regEx = new System.Text.RegularExpressions.Regex("/[A-Za-z0-9]:*");
				var mpnStr = string.Join( " ", searchStrArr.Where(s => !regEx.IsMatch(s)) );
				
				return mpnStr;
			}

			// Otherwise :
			return partNumber;
		}

		/// <summary>
		/// Writes an empty other-info element; every enquiry-line from WriteEntry carries it after
		/// the enquiry-info block.
		/// </summary>
		private static void WriteOtherInfo(TextWriter tw, KeyValuePair<string, PartInfo> entry)
		{
			tw.WriteLine("    <other-info>");
			tw.WriteLine("    </other-info>");
		}

		// The store's stock number of the part: the first of the store's part number properties
		// (Allied's or RS's, as the store URL says) that the part's master holds; empty if none.
		private static string GetKeyAttribute(IDocument doc, IPartOcc occ, bool trace)
		{
			// Only occurrences have a master to read properties from; WriteRSArticleID passes null
			// for other parts, so they get an empty id here.
			if (occ == null) return string.Empty;
			// IsAlliedLocale looks at RSUrl, not at the DSM locale, so this list can differ from
			// the one RsGoToProductPage picks through IsCurrentLocaleAllied.
			string[] names = IsAlliedLocale() ? AlliedPartNumberStrings : RSPartNumberStrings;
			foreach (string name in names)
			{
				string value;
				// The first name that exists with a non-empty value wins; a property that exists
				// but is empty is skipped, and the next name is tried.
				if (BillOfMaterials.TryGetPropertyValueByName(occ.Master, name, out value) && !string.IsNullOrEmpty(value))
				{
					if (trace)
						Trace.WriteLine("Key attribute " + name + " = " + value + " in " + doc);
					return value;
				}
			}
			return string.Empty;
		}

		// The manufacturer part number: the first manufacturer part number property of the part,
		// else the /MPN: tag of its IDF part number.
		private static string WriteManufacturerPartNumber(TextWriter tw, KeyValuePair<string, PartInfo> entry, IDocument doc, IPart part)
		{
			string mpn = string.Empty;
			// Plain parts are read directly; occurrences are read through their master.
			IPart master = part is IPartOcc occ ? occ.Master : part;
			foreach (string name in ManufacturerPartNumberStrings)
			{
				if (BillOfMaterials.TryGetPropertyValueByName(master, name, out mpn) && !string.IsNullOrEmpty(mpn))
					break;
				// The reset leaves mpn empty rather than null or stale when no name gives a value.
				mpn = string.Empty;
			}
			// The IDF fallback is parsed only for a non-empty PartNumber, which also keeps
			// ParseIdfPartNumber from splitting null.
			if (string.IsNullOrEmpty(mpn) && !string.IsNullOrEmpty(entry.Value.PartNumber))
				mpn = ParseIdfPartNumber(entry, idfMpnTag);
			if (tw != null && !string.IsNullOrEmpty(mpn))
				tw.WriteLine("      <manufacturer-part-number>" + mpn + "</manufacturer-part-number>");
			return mpn;
		}

		// Which enquiry-info form an entry is written in: 4 with both the store's article id and a
		// manufacturer part number, 1 with the article id only, 2 with the part number only,
		// 3 with only its description; -1 (left out) when it has none of these.
		private static int DecideInfoNumber(KeyValuePair<string, PartInfo> entry)
		{
			IPart part = entry.Value.part;
			if (part == null) return -1;
			// The document is found the same way as in WriteEntry and passed on to the writers.
			IDocument doc = part is IPartOcc occ ? ((IEvaluation)occ.Master).Context.Document : ((IEvaluation)part).Context.Document;
			// Both writers run with a null TextWriter, so they only compute. Example: id "12345"
			// with no MPN gives 1; id "1234" counts as missing, so with an MPN the result is 2.
			bool hasArticleId = WriteRSArticleID(null, entry, doc).Length >= 5;
			bool hasMpn = !string.IsNullOrEmpty(WriteManufacturerPartNumber(null, entry, doc, part));
			if (hasArticleId && hasMpn) return 4;
			if (hasArticleId) return 1;
			if (hasMpn) return 2;
			// With neither identifier, the description key decides: a non-empty key gives 3;
			// otherwise the result is -1 and WriteEntry skips the entry.
			return string.IsNullOrEmpty(entry.Key) ? -1 : 3;
		}

		/// <summary>
		/// Returns the first custom user attribute among the part's evaluation children whose name
		/// ArrayHelper.IndexOf finds in propertyNames (any index other than -1), or null when none
		/// matches. The part must implement IEvaluation or the cast throws.
		/// </summary>
		private static ICustomUserAttribute FindComponentProperty(IPart p,
	   string[] propertyNames)
		{
			foreach (ICustomUserAttribute userAttribute in ((IEvaluation)p).GetChildren<ICustomUserAttribute>())
			{
				if (ArrayHelper.IndexOf(propertyNames, ((IHasName)userAttribute).Name) != -1)
					return userAttribute;
			}
			return null;
		}
		
		/// <summary>
		/// Update handler for the order command: the command is enabled only while an interaction
		/// window is active and the command container reports non-empty geometry. The sender must
		/// be a UICommand.
		/// </summary>
		public static void RSOrderComponents_Update(object sender, EventArgs e)
		{
			var uiCommand = (UICommand)sender;
			uiCommand.Enabled =
				InteractionWindow.ActiveWindow != null &&
				!commandContainer.UpdateInfo.IsGeometryEmpty;
		}

	   // get the URL of the current online store basket
        public static string GetTargetURL()
        {
            // if there is a custom Allied URL specified in the command line, assign it
		    var URL = String.Empty;
            // The command-line URL is only a fallback; a store basket found for the DSM country
            // code below takes precedence.
            if (!string.IsNullOrEmpty(CommandLine.Instance.AlliedURL))
            {
                URL = CommandLine.Instance.AlliedURL;
            }

            // get the DSM Culture string
            try
            {
                // Sets the shared dsmLocale, countryCode and languageCode members. GetBOMUrl reads
                // languageCode, so these must be assigned before the call below. Example: "nl-BE"
                // gives countryCode "BE" and languageCode "nl".
                dsmLocale = GetDsmLocale();
                int index = dsmLocale.IndexOf('-');
                if (index != -1)
                {
                    // Everything after the first hyphen is kept, so "sr-Latn-RS" gives countryCode
                    // "Latn-RS", which GetBOMUrl then narrows to "RS".
                    countryCode = dsmLocale.Substring(index + 1);
                    languageCode = dsmLocale.Substring(0, index);

                    // assign the store URL according to the DSM Culture string
                    if (GetBOMUrl(countryCode, out var bomUrl) == true)
                        return bomUrl;
                }
            }
            catch (Exception e)
            {
                // Any exception while resolving the locale or the URL is only traced, and the
                // command-line URL, possibly empty, is returned.
                Trace.WriteLine("GetTargetURL: " + e.Message);
            }

            return URL;
        }

        // accept the server's security certificate only when it validates
        private static bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }


		/// <summary>
		/// Uses the DsmLocale user setting unless it is empty or "default" in any letter case; in
		/// that case the current culture's name, such as "de-DE", is used. Either way
		/// HandleDsmNonStdLocales may rewrite the result.
		/// </summary>
		public static string GetDsmLocale()
		{
			string detectedLocale;
			if (string.IsNullOrEmpty(UserSettings.Default.DsmLocale) || UserSettings.Default.DsmLocale.ToLower() == "default")
			{
				detectedLocale = HandleDsmNonStdLocales(System.Globalization.CultureInfo.CurrentCulture.Name);
			}
			else
			{
				detectedLocale = HandleDsmNonStdLocales(UserSettings.Default.DsmLocale);
			}
			return detectedLocale;
		}

		/// <summary>
		/// Rewrites tw and hk country locales to English ones when the UI language is English, and
		/// otherwise returns the input unchanged. Example: "zh-TW" with UICulture "en" becomes
		/// "en-TW"; with UICulture "zh" it stays "zh-TW".
		/// </summary>
		public static string HandleDsmNonStdLocales(string origLocale)
		{
			List<string> nonStdCountryCodeExceptions = new List<string>() {"tw", "hk" };

			// These locals shadow the class's countryCode and languageCode members, so this method
			// does not change the values that GetTargetURL stores.
			var countryCode = string.Empty;
			var languageCode = string.Empty;
			// A locale without a hyphen, such as "de", has no country part and is returned as it
			// is. Otherwise the country is everything after the first hyphen.
			int index = origLocale.IndexOf('-');
			if (index != -1)
			{
				countryCode = origLocale.Substring(index + 1);
			}
			else
			{
				return origLocale;
			}
			if (string.IsNullOrEmpty(UserSettings.Default.UICulture) ||
			    UserSettings.Default.UICulture.ToLower() == "default")
			{
				languageCode = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			}
			else
			{
				// UICulture is compared as given, so a setting such as "en-GB" does not equal "en"
				// and blocks the rewrite.
				languageCode = UserSettings.Default.UICulture;
			}
			
			if (nonStdCountryCodeExceptions.Contains(countryCode.ToLower()))
			{
				if (languageCode.ToLower() == "en")
				{
					return string.Format("{0}-{1}", languageCode, countryCode);
				}
			}
			return origLocale;

		}

		/// <summary>
		/// True when RSUrl contains "allied" in any letter case; a null or empty RSUrl counts as
		/// not allied.
		/// </summary>
		private static bool IsAlliedLocale()
		{
			if (string.IsNullOrEmpty(RSUrl)) return false;
			if (RSUrl.ToLower().Contains("allied")) return true;
			return false;
		}

		// Strip any stray characters in a key-value pair, returning the value string.
		private string PdlProcessLine(string inputString)
		{
			string retVal;

			int colonIndex;
			// Example: for the line    "name": "Acme",    the first colon follows the key.
			// Skipping the colon and the following space leaves "Acme", which the trim turns into
			// Acme. Only the first colon counts, so colons inside the value are kept.
			if ((colonIndex = inputString.IndexOf(':')) != -1)
			{
				// Skip past the search string, and the following 2 chars (usually " :)
				colonIndex += 2;
				
				// If the colon is the second-to-last character the result is empty; if it is the
				// very last, Substring throws, and both callers read inside a try.
				retVal = inputString.Substring(colonIndex, inputString.Length - colonIndex);
				retVal = retVal.Trim( new [] {' ', '\"', ','} );
			}
			else
			{
				// Lines without a colon are returned unchanged and are not trimmed.
				retVal = inputString;
			}

			return retVal;
		}

		// Generates the HTTP Request object.
		private WebRequest GenerateRsPdlApiRequest(string relativeUrl)
		{
			// relativeUrl is resolved against pdlApiBaseUrl by the usual Uri rules. A relative
			// path replaces the base's last segment unless the base ends in '/'. An absolute URL,
			// which RsGetPdlDatasheet passes for the file download, replaces the base entirely.
			WebRequest req = WebRequest.Create(new Uri(new Uri(pdlApiBaseUrl), relativeUrl));
			req.Credentials = new NetworkCredential("<username>", "<password>");
			req.PreAuthenticate = true;
			// Timeout is in milliseconds, so GetResponse gives up after 30 seconds with a
			// WebException, which every caller here catches.
			req.Timeout = 30000;

			// add the app's unique details and API key
			req.Headers.Add("X-Api-Key", "<api-key>");
			req.Headers.Add("X-Api-Id", "<app-id>");

			return req;
		}

		// Stores a Manu Name -> Manu ID map.
		private void RsGetManufacturersList()
		{
			// Fills the shared pdlManufacturers map from manufacturer name to id, which
			// RsGetPdlDatasheet needs to turn a name into an id. The raw response is also copied
			// line by line to a file under %APPDATA%; the file is deleted first, so it holds only
			// the latest reply.
			var req = (HttpWebRequest)GenerateRsPdlApiRequest(string.Format("{0}manufacturers", pdlApiVer));

			// temporarily write some stuff for testing purposes
			var jsonTempFileFullPath = Environment.ExpandEnvironmentVariables(@"%APPDATA%\OblaLio\pdl_manufacturers.txt");
			if (File.Exists(jsonTempFileFullPath))
			{
				File.Delete(jsonTempFileFullPath);
			}

			try
			{
				using (var resp = (HttpWebResponse)req.GetResponse())
				{
					var response = resp.GetResponseStream();
					using (var jsonFileWriter = new StreamWriter(jsonTempFileFullPath))
					{
						using (var jsonReader = new StreamReader(response, Encoding.UTF8))
						{
							var manu_id = string.Empty;
							var manu_name = manu_id;
							// The JSON is read line by line, so this relies on each field being on
							// its own line. An id and a name are paired by the order in which they
							// arrive.
							while (!jsonReader.EndOfStream)
							{
								var line = jsonReader.ReadLine();
								if (line.ToLower().Contains("\"id\":"))
								{
									manu_id = PdlProcessLine(line);
								}

								if (line.ToLower().Contains("\"name\":"))
								{
									manu_name = PdlProcessLine(line);
								}

								jsonFileWriter.WriteLine(line);

								// A pair is stored once both parts have been seen, and a name
								// already in the map keeps its first id. Example: the lines "id":
								// "12", then "name": "Acme", map Acme to 12 and clear both for the
								// next record.
								if (!string.IsNullOrEmpty(manu_name) &&
									!string.IsNullOrEmpty(manu_id) &&
									!pdlManufacturers.ContainsKey(manu_name))
								{
									pdlManufacturers.Add(manu_name, manu_id);
									manu_id = manu_name = string.Empty;
								}
							}
						}
					}
				}

				if (File.Exists(jsonTempFileFullPath))
				{
					Trace.WriteLine(string.Format("File {0} saved.", jsonTempFileFullPath));
				}
			}
			catch (Exception ex)
			{
				// On any failure the error is traced and shown; this includes a missing
				// %APPDATA%\OblaLio folder, which makes the StreamWriter throw. Entries added
				// before the failure stay in the map. If the map is still empty, the next
				// datasheet request tries again.
				Trace.WriteLine(ex.Message);
				MessageBox.Show(Properties.Resources.RsViewDataSheetServerError);
			}
		}

		private void RsGetPdlDatasheet()
		{

			// Loads the manufacturer map on first use. If that fails, the map stays empty and the
			// lookup below reports the manufacturer as not found.
			if (pdlManufacturers.Count == 0)
			{
				RsGetManufacturersList();
			}

			var fi = string.Empty;
			var mfgName = fi;
			var mfgId = fi;
			var mfgPartNum = fi;

			// download the data sheet
			var filesList = new List<PdlPartDataFileInfo>();

			// Works on the active window's single selection; anything that is not an IComponent
			// ends the command with no message.
			var instance = InteractionWindow.ActiveWindow;
			var singleSel = ((IHasSelection)((IHasRootContext) instance).RootContext).SingleSelection;
			var comp = singleSel as IComponent;
			if (comp is null) return;

			var p = ((IEvaluation)comp.SourceOccurrence.Master).GetParentOrSelf<IPart>();
			if (p is null) return;

			// get info about manufacturer name, part number
			var properyFound = false;
			// The loop stops at the first manufacturer property that exists, even if its value is
			// empty; the check below then rejects it instead of trying later names.
			foreach (var mfgProperty in ManufacturerStrings)
			{
				if (BillOfMaterials.TryGetPropertyValueByName(p, mfgProperty, out mfgName))
				{
					properyFound = true;
					break;
				}
			}

			// validate manufacturer name
			if (properyFound == false || string.IsNullOrEmpty(mfgName))
			{
				MessageBox.Show(Properties.Resources.RsViewDataSheetNoMfgName);
				return;
			}

			// get manufacturer ID
			if (!pdlManufacturers.TryGetValue(mfgName, out mfgId))
			{
				MessageBox.Show(Properties.Resources.RsViewDataSheetNoMfgFound);
				return;
			}

			// Same rule for the manufacturer part number: the first property that exists is taken,
			// empty or not.
			properyFound = false;
			foreach (var mfgPartProperty in ManufacturerPartNumberStrings)
			{
				if (BillOfMaterials.TryGetPropertyValueByName(p, mfgPartProperty, out mfgPartNum))
				{
					properyFound = true;
					break;
				}
			}

			// validate mpn
			if (properyFound == false || string.IsNullOrEmpty(mfgPartNum))
			{
				MessageBox.Show(Properties.Resources.RsViewDataSheetNoMfgNum);
				return;
			}

			// get list of data sheet IDs
			var jsonTempFileFullPath = Environment.ExpandEnvironmentVariables(@"%APPDATA%\OblaLio\pdl_PartInfo.txt");
			// The part info dump file is replaced on each request, like the manufacturer list.
			if (File.Exists(jsonTempFileFullPath))
			{
				File.Delete(jsonTempFileFullPath);
			}

			// Only the part number is escaped, so "AB 12/3" is sent as AB%2012%2F3; the id from
			// the map is inserted trimmed but otherwise as stored.
			var req = (HttpWebRequest)GenerateRsPdlApiRequest(String.Format("{0}manufacturers/{1}/{2}",
					pdlApiVer,
					mfgId.Trim(),
					Uri.EscapeDataString(mfgPartNum.Trim())));
			try
			{
				using (var resp = (HttpWebResponse)req.GetResponse())
				{
					var respStream = resp.GetResponseStream();
					using (var jsonFileWriter = new StreamWriter(jsonTempFileFullPath))
					{
						using (var jsonReader = new StreamReader(respStream, Encoding.UTF8))
						{
							// skip everything until the files list
							string line;
							// Copies and skips lines up to the one holding "files":. If the
							// response ends first, ReadLine returns null and ToLower throws, and
							// the catch below reports that no datasheet exists.
							do
							{
								line = jsonReader.ReadLine();
								jsonFileWriter.WriteLine(line);

							} while (!line.ToLower().Contains("\"files\":"));

							// now get all the useful config for each file
							var dataId = string.Empty;
							var dataType = string.Empty;
							var dataLang = string.Empty;
							var dataPath = string.Empty;

							{
								while (!jsonReader.EndOfStream)
								{
									var line1 = jsonReader.ReadLine();

									if (line1.ToLower().Contains("\"id\":"))
									{
										dataId = PdlProcessLine(line1);
									}

									if (line1.ToLower().Contains("\"type\":"))
									{
										dataType = PdlProcessLine(line1);
									}

									if (line1.ToLower().Contains("\"language\":"))
									{
										dataLang = PdlProcessLine(line1);
									}

									if (line1.ToLower().Contains("\"path\":"))
									{
										dataPath = PdlProcessLine(line1);
									}

									jsonFileWriter.WriteLine(line1);

									// just a crude check that we have the required minimum number of fields
									if (!string.IsNullOrEmpty(dataId) &&
									    !string.IsNullOrEmpty(dataType) && !string.IsNullOrEmpty(dataLang) &&
									    !string.IsNullOrEmpty(dataPath))
									{
										filesList.Add(new PdlPartDataFileInfo(dataId, dataType, dataLang, dataPath));

										var clear = string.Empty;
										dataPath = dataLang = dataType = dataId = clear;
									}
								}
							}
						}
					}
				}

				if (File.Exists(jsonTempFileFullPath))
				{
					Trace.WriteLine(string.Format("File {0} saved.", jsonTempFileFullPath));
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				// Any failure here ends the command after the message, and filesList goes unused.
				MessageBox.Show(Properties.Resources.RsViewDataSheetNoDataSheet);

				return;
			}

			// see if we have a datasheet for the product. Prefer the user's locale (if available), or any other locale if not
			string url = null;
			var fileType = "datasheet";
			var fileUrl = @"latest"; // assume we always want the latest version
			// The user's language is the first two letters of the DSM locale, such as "de" from
			// "de-DE", compared with each file's language in lower case.
			var userLocale = GetDsmLocale().Substring(0, 2).ToLower();

			// A datasheet with an exact language match wins and stops the loop; otherwise the
			// first datasheet in any language is kept. Example: files fr then en with userLocale
			// "en" pick en; files fr then de pick fr.
			foreach (var file in filesList)
			{
				if (file.Type.ToLower() == fileType && file.Lang.ToLower() == userLocale)
				{
					// Every backslash is removed from the path, so a JSON-escaped "\/" becomes
					// "/"; "/latest" is then appended.
					url = file.Path.Replace(@"\", string.Empty) + "/" + fileUrl;
					break;
				}

				if (file.Type.ToLower() == fileType && url == null)
				{
					url = file.Path.Replace(@"\", string.Empty) + "/" + fileUrl;
				}
			}

			// get the file
			if (!string.IsNullOrEmpty(url))
			{
				// set up a valid Uri
				var tempPdfFile = Path.GetRandomFileName();
				var tempPdfFilePath = Environment.ExpandEnvironmentVariables(@"%TEMP%");
				var fullTempPathName = string.Empty;
				var pathElement = string.Format("{0}", url);
				// Joining the strings gives an absolute URL, which the Uri constructor in
				// GenerateRsPdlApiRequest keeps as it is instead of resolving it against the base.
				var fileRequestPath = pdlApiBaseUrl + pathElement;
				var fileRequest = (HttpWebRequest)GenerateRsPdlApiRequest(fileRequestPath);
				try
				{
					Trace.WriteLine(string.Format("{0}: Start file request.", DateTime.Now));

					using (var fileResponse = (HttpWebResponse)fileRequest.GetResponse())
					{
						// The saved name comes from Content-Disposition when that header is
						// present; with no such header, ".pdf" is appended to the random name.
						var dispositionValues = fileResponse.Headers.GetValues("Content-Disposition");
						if (dispositionValues == null)
						{
							tempPdfFile += ".pdf";
						}
						foreach(var elementValue in dispositionValues ?? new string[0])
						{
							if (elementValue.ToLower().Contains("filename="))
							{
								// Example: attachment; filename="LM358.pdf" is cut after the first
								// '=', trimmed of spaces and quotes, and passed through
								// Path.GetFileName, which drops any directory part, giving
								// LM358.pdf. An empty result, "." or ".." falls back to the random
								// name plus ".pdf". If no header value contains filename=, the
								// random name stays without an extension.
								var colonIndex = elementValue.IndexOf('=');
								if (colonIndex != -1)
								{
									// Skip past the search string
									colonIndex++;
									var headerFileName = Path.GetFileName(elementValue.Substring(colonIndex, elementValue.Length - colonIndex).Trim(' ', '"'));
									if (!string.IsNullOrEmpty(headerFileName) && headerFileName != "." && headerFileName != "..")
									{
										tempPdfFile = headerFileName;
									}
									else
									{
										tempPdfFile += ".pdf";
									}
								}
								else
								{
									tempPdfFile += ".pdf";
								}
							}
						}
						
						fullTempPathName = Path.Combine(tempPdfFilePath, tempPdfFile);
						// An earlier file with the same name in %TEMP% is replaced.
						if (File.Exists(fullTempPathName))
						{
							File.Delete(fullTempPathName);
						}

						{
							var fileDownload = fileResponse.GetResponseStream();

							using (var fs = File.Create(fullTempPathName))
							{
								// The whole response stream is copied before the file is closed;
								// the response itself is disposed with its using block.
								fileDownload.CopyTo(fs);
							}
						}
					}

					if (File.Exists(fullTempPathName))
					{
						Trace.WriteLine(string.Format("{0}: File downloaded: {1}", DateTime.Now, fullTempPathName));
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
					// Download errors are shown here. When no file was written, the existence
					// check below then also reports it as missing.
					MessageBox.Show(ex.Message);
				}

				// now open the file if it has been successfully downloaded
				if (File.Exists(Path.Combine(tempPdfFilePath, tempPdfFile)))
				{
					try
					{
						Process.Start(Path.Combine(tempPdfFilePath, tempPdfFile));
					}
					catch (Exception ex)
					{
						MessageBox.Show(string.Format(Properties.Resources.RsViewDataSheetCannotOpenFile, Path.Combine(tempPdfFilePath, tempPdfFile)));
					}
				}
				else
				{
					MessageBox.Show(string.Format(Properties.Resources.RsViewDataSheetCannotFindFile, Path.Combine(tempPdfFilePath, tempPdfFile)));
					return;
				}
			}
			else
			{
				MessageBox.Show(Properties.Resources.RsViewDataSheetNoDataSheet);
			}
		}
		
		/// <summary>
		/// True only for the exact strings en-US, en-CA and es-MX returned by GetDsmLocale; the
		/// comparison is case-sensitive.
		/// </summary>
		public static bool IsCurrentLocaleAllied()
		{
			var dsmLocale = GetDsmLocale();
			
			return (dsmLocale == "en-US" || dsmLocale == "en-CA" || dsmLocale == "es-MX");
		}

		public static void RsGoToProductPage()
		{
			// Opens the store's product page for the selected component's part. The part number
			// property list is chosen by IsCurrentLocaleAllied, which reads the DSM locale rather
			// than RSUrl.
			var dsmLocale = GetDsmLocale();
			var searchString = string.Empty;
			var isAlliedProduct = IsCurrentLocaleAllied();

			var instance = InteractionWindow.ActiveWindow;
			var singleSel = ((IHasSelection)((IHasRootContext) instance).RootContext).SingleSelection;
			var comp = singleSel as IComponent;
			if (comp is null) return;
			
			var p = ((IEvaluation)comp.SourceOccurrence.Master).GetParentOrSelf<IPart>();
			if (p is null) return;

			if (isAlliedProduct)
			{
				// The first property name that exists is used even if its value is empty; an empty
				// result then leads to the blank part number dialog below.
				foreach (var pn in AlliedPartNumberStrings)
				{
					if (BillOfMaterials.TryGetPropertyValueByName(p, pn, out string alliedpn))
					{
						searchString = alliedpn;
						break;
					}

				}
			}

			if (!isAlliedProduct)
			{
				foreach (var pn in RSPartNumberStrings)
				{
					if (BillOfMaterials.TryGetPropertyValueByName( p, pn, out string rspn ))
					{
						searchString = rspn;
						break;
					}
				}
			}

			// isAlliedButton is left out, so the store URL is chosen from the locale alone.
			if (!string.IsNullOrEmpty(searchString))
			{
				MainFormHelper.StartBrowser(
					ConstructRsStoreUrl(dsmLocale, searchString));
			}
			else
			{
				// With no part number the user is asked, and only an OK answer opens the form for
				// editing ordering information.
				using (var noPNForm = new RsSearchBlankPartNumberForm())
				{
					DialogResult res = noPNForm.ShowDialog(ApplicationHelper.Instance.TopWindow);
					if (res == DialogResult.OK)
					{
						using (var editForm = new RSEditOrderingInfoForm())
						{
							editForm.ShowDialog(ApplicationHelper.Instance.TopWindow);
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts from template 0 with "export", or from the code and template index that
		/// TryGetStoreCode gives for the locale; that index must be 0, 1 or 2. The button checks
		/// compare against IsCurrentLocaleAllied, which reads the DSM locale, not the locale
		/// parameter.
		/// </summary>
		public string GetRsAlliedHomePage(string locale, bool isAlliedButton)
		{
			string [] rsLocales = new string [] {
					@"http://{0}.rsdelivers.com",
					@"http://{0}.rs-online.com/web",
					@"http://{0}.alliedelec.com/search",
			};
			string url = string.Format(rsLocales[0], "export");
			Tuple<string, int> storeDetails;
			if (TryGetStoreCode(locale, out storeDetails))
			{
				url = string.Format(rsLocales[storeDetails.Item2], storeDetails.Item1);
			}

			// An allied button outside an allied locale switches to template 2 with "ex-en". The
			// reverse case returns template 1 with "uk". When button and locale agree, the
			// locale-based URL stays.
			if (!(IsCurrentLocaleAllied()) && isAlliedButton)
			{
				url = string.Format(rsLocales[2], "ex-en");
			}

			if (IsCurrentLocaleAllied() && !isAlliedButton)
			{
				return string.Format(rsLocales[1], "uk");
			}

			return url;
		}

		/// <summary>
		/// Uses the same store choice as GetRsAlliedHomePage but with search templates, where the
		/// search string fills every {1} in both path and query. A null isAlliedButton skips the
		/// overrides. Example: if TryGetStoreCode gave code c and index 1, template 1 gets c in
		/// every {0}.
		/// </summary>
		public static string ConstructRsStoreUrl(string locale, string searchString, bool? isAlliedButton = null)
		{
			string [] rsLocales = new string [] {
					@"http://{0}.rsdelivers.com/catalogue/search.aspx?query={1}",
					@"http://{0}.rs-online.com/web/p/products/{1}/?cm_mmc={0}-DS-APP-_-MECH-_-VIEW-_-{1}&utm_source={0}-DS-APP&utm_medium=MECH&utm_campaign={1}",
					@"http://{0}.alliedelec.com/search/p/products/{1}/?cm_mmc={0}-DS-APP-_-MECH-_-VIEW-_-{1}&utm_source={0}-DS-APP&utm_medium=MECH&utm_campaign={1}",
			};
			// Escaping stops spaces, '/', '?' or '&' in a part number from changing the URL's
			// structure, and a null search becomes empty.
			searchString = Uri.EscapeDataString(searchString ?? string.Empty);
			string url = string.Format(rsLocales[0], "export", searchString);
			Tuple<string, int> storeDetails;
			if (TryGetStoreCode(locale, out storeDetails))
			{
				url = string.Format(rsLocales[storeDetails.Item2], storeDetails.Item1, searchString);
			}

		  	if (isAlliedButton != null)
			{
			    // redirect to appropriate locale when a different button is pressed compared to the detected locale
				if (!(IsCurrentLocaleAllied()) && isAlliedButton.Value)
				{
					url = string.Format(rsLocales[2], "ex-en", searchString);
				}

				if (IsCurrentLocaleAllied() && !isAlliedButton.Value)
				{
					url = string.Format(rsLocales[1], "uk", searchString);
				}
			}

			return url;
		}

		/// <summary>
		/// Maps a country code, or a locale ending in one, to the store basket URL. Keys are
		/// upper-case country codes plus BE-FR and BE-NL, looked up with the dictionary's default
		/// case-sensitive comparer.
		/// </summary>
		private static bool GetBOMUrl(string locale, out string URL)
		{
			// add support for all locales
			var urlCollection = new Dictionary<string, string>()
			{
				// Austria 
				{"AT", @"https://at.rs-online.com/web/cart/shoppingCart.html" },
				// Azerbaijan (RSI)
				{"AZ", @"http://az.rsdelivers.com/basket" },
				// Belgium (French)
				{"BE-FR", @"https://befr.rs-online.com/web/cart/shoppingCart.html" },
				// Belgium (Flemish)
				{"BE-NL", @"https://benl.rs-online.com/web/cart/shoppingCart.html" },
				// Bosnia and Herzegovina
				{"BA", @"http://hr.rsdelivers.com/bh/shoppingCart/shoppingCart" },
				// Bulgaria (RSI)
				{"BG", @"http://export.rsdelivers.com/basket" },
				// Croatia
				{"HR", @"http://hr.rsdelivers.com/basket" },
				// Cyprus
				{"CY", @"http://cy.rsdelivers.com/basket" },
				// Czech Republic
				{"CZ", @"https://cz.rs-online.com/web/cart/shoppingCart.html" },
				// Denmark
				{"DK", @"https://dk.rs-online.com/web/cart/shoppingCart.html" },
				// Estonia
				{"EE", @"https://ee.rs-online.com/web/cart/shoppingCart.html" },
				// Finland
				{"FI", @"http://fi.rsdelivers.com/basket" },
				// France
				{"FR", @"https://fr.rs-online.com/web/cart/shoppingCart.html" },
				// Germany
				{"DE", @"https://de.rs-online.com/web/cart/shoppingCart.html" },
				// Greece
				{"GR", @"http://gr.rsdelivers.com/basket" },
				// Hungary
				{"HU", @"https://hu.rs-online.com/web/cart/shoppingCart.html" },
				// Iceland (RSI)
				{"IS", @"http://export.rsdelivers.com/basket" },
				// Ireland
				{"IE", @"https://ie.rs-online.com/web/cart/shoppingCart.html" },
				// Israel
				{"IL", @"http://il.rsdelivers.com/basket" },
				// Italy
				{"IT", @"https://it.rs-online.com/web/cart/shoppingCart.html" },
				// Latvia
				{"LV", @"http://lv.rsdelivers.com/basket" },
				// Lithuania
				{"LT", @"http://lt.rsdelivers.com/basket" },
				// Luxembourg
				{"LU", @"https://benl.rs-online.com/web/cart/shoppingCart.html" },
				// Netherlands
				{"NL", @"https://nl.rs-online.com/web/cart/shoppingCart.html" },
				// Norway
				{"NO", @"https://no.rs-online.com/web/cart/shoppingCart.html" },
				// Malta
				{"MT", @"http://mt.rsdelivers.com/basket" },
				// Montenegro
				{"ME", @"http://hr.rsdelivers.com/me/shoppingCart/shoppingCart" },
				// Poland
				{"PL", @"https://pl.rs-online.com/web/cart/shoppingCart.html" },
				// Portugal
				{"PT", @"https://pt.rs-online.com/web/cart/shoppingCart.html" },
				// Romania
				{"RO", @"http://ro.rsdelivers.com/basket" },
				// Russia
				{"RU", @"http://ru.rsdelivers.com/basket" },
				// Serbia
				{"RS", @"http://hr.rsdelivers.com/rs/shoppingCart/shoppingCart" },
				// Slovakia 
				{"SK", @"http://sk.rsdelivers.com/basket" },
				// Slovenia
				{"SI", @"https://at.rs-online.com/web/cart/shoppingCart.html" },
				// Spain
				{"ES", @"https://es.rs-online.com/web/cart/shoppingCart.html" },
				// Sweden
				{"SE", @"https://se.rs-online.com/web/cart/shoppingCart.html" },
				// Switzerland
				{"CH", @"https://dech.rs-online.com/web/cart/shoppingCart.html" },
				// Turkey
				{"TR", @"http://tr.rsdelivers.com/basket" },
				// Ukraine
				{"UA", @"http://ua.rsdelivers.com/basket" },
				// United Kingdom
				{"GB", @"https://uk.rs-online.com/web/cart/shoppingCart.html" },
				// China
				{"CN", @"https://rsonline.cn/web/cart/shoppingCart.html" },
				// Hong Kong
				{"HK", @"https://hkcn.rs-online.com/web/cart/shoppingCart.html" },
				// Japan
				{"JP", @"https://jp.rs-online.com/web/cart/shoppingCart.html" },
				// Korea
				{"KR", @"https://kr.rs-online.com/web/cart/shoppingCart.html" },
				// Taiwan
				{"TW", @"https://twcn.rs-online.com/web/cart/shoppingCart.html" },
				// Brunei
				{"BN", @"https://sg.rs-online.com/web/cart/shoppingCart.html" },
				// Cambodia
				{"KH", @"https://sg.rs-online.com/web/cart/shoppingCart.html" },
				// India
				{"IN", @"http://in.rsdelivers.com/basket" },
				// Indonesia
				{"ID", @"http://id.rsdelivers.com/basket" },
				// Laos
				{"LA", @"https://sg.rs-online.com/web/cart/shoppingCart.html" },
				// Malaysia
				{"MY", @"https://my.rs-online.com/web/cart/shoppingCart.html" },
				// Pakistan
				{"PK", @"http://int.rsdelivers.com/basket" },
				// Philippines
				{"PH", @"https://ph.rs-online.com/web/cart/shoppingCart.html" },
				// Singapore
				{"SG", @"https://sg.rs-online.com/web/cart/shoppingCart.html" },
				// Thailand
				{"TH", @"https://th.rs-online.com/web/cart/shoppingCart.html" },
				// Vietnam
				{"VN", @"https://sg.rs-online.com/web/cart/shoppingCart.html" },
				// Australasia
				{"AU", @"https://au.rs-online.com/web/cart/shoppingCart.html" },
				// New Zealand
				{"NZ", @"https://nz.rs-online.com/web/cart/shoppingCart.html" },
				// Argentina
				{"AR", @"http://int.rsdelivers.com/basket" },
				// Brazil
				{"BR", @"http://br.rsdelivers.com/basket" },
				// Chile
				{"CL", @"http://cl.rsdelivers.com/basket" },
				// Peru
				{"PE", @"http://int.rsdelivers.com/basket" },
				// Algeria
				{"DZ", @"http://export.rsdelivers.com/basket" },
				// Angola
				{"AO", @"http://export.rsdelivers.com/basket" },
				// Botswana
				{"BW", @"http://export.rsdelivers.com/basket" },
				// Burindi
				{"BI", @"http://export.rsdelivers.com/basket" },
				// Cameroon
				{"CM", @"http://export.rsdelivers.com/basket" },
				// Central African Republic
				{"CF", @"http://export.rsdelivers.com/basket" },
				// Congo Republic
				{"CD", @"http://export.rsdelivers.com/basket" },
				// Egypt
				{"EG", @"http://sa.rsdelivers.com/basket" },
				// Eritrea
				{"ER", @"http://sa.rsdelivers.com/basket" },
				// Ethiopia
				{"ET", @"http://export.rsdelivers.com/basket" },
				// Ghana
				{"GH", @"http://export.rsdelivers.com/basket" },
				// Ivory Coast
				{"CI", @"http://export.rsdelivers.com/basket" },
				// Kenya
				{"KE", @"http://export.rsdelivers.com/basket" },
				// Lesotho
				{"LS", @"http://export.rsdelivers.com/basket" },
				// Liberia
				{"LR", @"http://export.rsdelivers.com/basket" },
				// Libya
				{"LY", @"http://ly.rsdelivers.com/basket" },
				// Madagascar
				{"MG", @"http://export.rsdelivers.com/basket" },
				// Malawi
				{"MW", @"http://export.rsdelivers.com/basket" },
				// Mauritius
				{"MU", @"http://export.rsdelivers.com/basket" },
				// Morocco
				{"MA", @"http://export.rsdelivers.com/basket" },
				// Mozambique
				{"MZ", @"http://export.rsdelivers.com/basket" },
				// Namibia
				{"NA", @"http://export.rsdelivers.com/basket" },
				// Nigeria
				{"NG", @"http://export.rsdelivers.com/basket" },
				// Senegal
				{"SN", @"http://export.rsdelivers.com/basket" },
				// Somalia
				{"SO", @"http://export.rsdelivers.com/basket" },
				// South Africa
				{"ZA", @"https://za.rs-online.com/web/cart/shoppingCart.html" },
				// Tanzania
				{"TZ", @"http://export.rsdelivers.com/basket" },
				// Uganda
				{"UG", @"http://export.rsdelivers.com/basket" },
				// Zambia
				{"ZM", @"http://export.rsdelivers.com/basket" },
				// Zimbabwe
				{"ZW", @"http://export.rsdelivers.com/basket" },
				// Bahrain
				{"BH", @"http://int.rsdelivers.com/basket" },
				// Iraq
				{"IQ", @"http://export.rsdelivers.com/basket" },
				// Jordan
				{"JO", @"http://int.rsdelivers.com/basket" },
				// Kazakhstan
				{"KZ", @"http://az.rsdelivers.com/basket" },
				// Kuwait
				{"KW", @"http://int.rsdelivers.com/basket" },
				// Lebanon
				{"LB", @"http://int.rsdelivers.com/basket" },
				// Oman
				{"OM", @"http://int.rsdelivers.com/basket" },
				// Qatar
				{"QA", @"http://int.rsdelivers.com/basket" },
				// Saudi Arabia
				{"SA", @"http://sa.rsdelivers.com/basket" },
				// United Arab Emirates
				{"AE", @"http://ae.rsdelivers.com/basket" },
				// Mexico
				{"MX", @"http://mx.rsdelivers.com/basket" },
				// Allied USA
				{"US", @"https://www.alliedelec.com/cart/remoteBOM.aspx" },
				// Allied Canada
				{"CA", @"https://www.alliedelec.com/cart/remoteBOM.aspx" }
			};

			var targetString = string.Empty;

			// Country codes in this list may need a language-specific key, so they get the extra
			// lookups below.
			var localesList = new List<string> { "be", "hk", "tw" };

			// Adding 1 makes this 0 when there is no hyphen, so the first two characters are
			// taken: "DE" gives "DE" and "Latn-RS" gives "RS". Fewer than two characters after the
			// hyphen make Substring throw, which GetTargetURL catches.
			var hyphenIndex = locale.IndexOf('-') + 1;
			if (hyphenIndex != -1)
			{
				targetString = locale.Substring(hyphenIndex, 2);
			}
			else
			{
				targetString = locale;
			}

			if (localesList.Contains(targetString.ToLower()))
			{
				// Tries the locale as given, then COUNTRY-LANGUAGE upper-cased using the shared
				// languageCode, then the country alone. Example: "BE" with languageCode "nl"
				// misses "BE" and finds "BE-NL"; "TW" is found by the first lookup.
				return urlCollection.TryGetValue(locale, out URL)
					|| urlCollection.TryGetValue(string.Format("{0}-{1}", targetString, languageCode).ToUpper(), out URL)
					|| urlCollection.TryGetValue(targetString.ToUpper(), out URL);
			}
			else
			{
				// Other countries need an exact key match, so a lower-case code such as "de" finds
				// nothing and the method returns false.
				return urlCollection.TryGetValue(targetString, out URL);
			}
		}
	}
}
