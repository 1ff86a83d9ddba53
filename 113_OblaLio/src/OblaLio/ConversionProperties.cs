/*
 * Holds the conversion options (recursion, threading, timeout, file filter, program and failures
 * folders, output format) and saves or loads them as XML. Serialize writes every public read/write
 * property to a file, replacing its contents. Deserialize reads one back, and XmlSerializer runs
 * the parameterless constructor first, so its defaults stay for elements missing from the file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace OblaLio
{
	public class ConversionProperties
	{
		private bool recurseDirectories;
		private bool multiThread;
		private bool separateOblaLioPerDesign;

		private ConversionFileFilters fileFilter;

		private string failuresDirectory;
		private string settingsLocation;
		private string oblaLioLocation;
		private string outputFormat;

		private int version;
		private int numThreads;
		private int timeout;

		public string OutputFormat { get => outputFormat; set => outputFormat = value; }
		public bool SeparateOblaLioPerDesign
		{
			get => separateOblaLioPerDesign; set => separateOblaLioPerDesign = value;
		}

		public bool MultiThread { get => multiThread; set => multiThread = value; }
		public int Timeout { get => timeout; set => timeout = value; }
		public int NumThreads { get => numThreads; set => numThreads = value; }

		public bool RecurseDirectories { get => recurseDirectories; set => recurseDirectories = value; }
		public ConversionFileFilters FileFilter { get => fileFilter; set => fileFilter = value; }

		public string OblaLioLocation { get => oblaLioLocation; set => oblaLioLocation = value; }
		public string FailuresDirectory { get => failuresDirectory; set => failuresDirectory = value; }
		public string SettingsLocation { get => settingsLocation; set => settingsLocation = value; }

		public ConversionProperties()
		{
			failuresDirectory = @"c:\failures";
			// Settings default to the USERPROFILE folder, and when that variable is not set
			// GetEnvironmentVariable returns null and the root of C: is used instead.
			settingsLocation = System.Environment.GetEnvironmentVariable("USERPROFILE");
			if (settingsLocation == null)
			{
				settingsLocation = @"C:\";
			}

			version = 1;
		}

		/// <summary>
		/// Browsable(false) hides Version from a PropertyGrid, but as a public read/write property
		/// it is still written to and read from the XML.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int Version { get => version; set => version = value; }

		public static void Serialize(string file, ConversionProperties c)
		{
			XmlSerializer myXMLSerializer = new XmlSerializer(c.GetType());

			// File.CreateText creates the file, or truncates an existing one, and writes UTF-8
			// text.
			var myWriter = File.CreateText(file);
			myXMLSerializer.Serialize(myWriter, c);
			myWriter.Flush();
			myWriter.Close();
		}

		public static ConversionProperties Deserialize(string file)
		{
			XmlSerializer myXMLSerializer = new XmlSerializer(typeof(ConversionProperties));

			ConversionProperties properties;
			using (var myReader = File.OpenText(file))
			{
				properties = (ConversionProperties)myXMLSerializer.Deserialize(myReader);
			}

			return properties;
		}
	}
}
