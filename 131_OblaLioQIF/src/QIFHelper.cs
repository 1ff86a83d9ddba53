/*
 * Provides the static helpers that turn the elements of a parsed document into values. Child
 * lookups match element names exactly against strings such as those in QIFFileTags. The numeric
 * readers share one path: the node's text goes through ConvertToDoubles, and the resulting list is
 * indexed to build a vector, point, direction, colour or interval, scaled where a scale is given.
 * GetDoubles decodes base64 text into doubles instead, and a debug-only routine checks a file
 * against a schema found next to the executable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
	public static class QIFHelper
	{
		#region Validation

		/// <summary>
		/// Because of the Conditional attribute, calls to this method are left out of builds that
		/// do not define DEBUG, so release builds never validate.
		/// </summary>
		[Conditional("DEBUG")]
		public static void DebugValidateQIFDocument(string xmlFile)
		{
			// The schema is expected at this fixed path under the executable's directory. When
			// that file is missing, the method returns quietly and no validation takes place.
			string schemaFile = ApplicationHelper.Instance.ExeDirectory + @"\QIF\QIF-2.0\XMLSchemaFiles\QIFApplications\QIFDocument.xsd";
			if (!File.Exists(schemaFile))
				return;

			XmlReaderSettings xmlSettings = new XmlReaderSettings();
			xmlSettings.ValidationType = ValidationType.Schema;
			xmlSettings.Schemas.Add(null, schemaFile);
			XmlReader xmlReader = XmlReader.Create(xmlFile, xmlSettings);
			try
			{
				// Reading to the end of the file is what triggers schema validation. The first
				// XmlSchemaValidationException ends the loop, so only that first error is
				// reported.
				while (xmlReader.Read()) { }
			}
			catch (XmlSchemaValidationException ex)
			{
				Debug.Fail(ex.Message);
			}
			finally
			{
				xmlReader.Close();
			}
		}

		#endregion

		#region Xml helpers

		/// <summary>
		/// Only element nodes are returned, so text, whitespace and comment children are skipped.
		/// The method returns null when the parent has no child elements.
		/// </summary>
		public static XmlElement GetFirstChildElement(this XmlElement parentElement)
		{
			foreach (XmlNode childNode in parentElement.ChildNodes)
			{
				if (childNode.NodeType == XmlNodeType.Element)
					return childNode as XmlElement;
			}
			return null;
		}

		public static XmlElement GetFirstChildElement(this XmlElement parentElement, string qifFileTag)
		{
			foreach (XmlNode childNode in parentElement.ChildNodes)
			{
				if (childNode.NodeType == XmlNodeType.Element)
				{
					XmlElement childElement = childNode as XmlElement;

					// XmlElement.Name is the qualified name, including any prefix, and the
					// comparison is exact and case-sensitive.
					if (childElement.Name == qifFileTag)
						return childElement;
				}
			}

			return null;
		}

		/// <summary>
		/// Unlike the two lookups above, this is not an extension method. It returns an empty list,
		/// never null, when no child has the given name.
		/// </summary>
		public static IList<XmlElement> GetChildElements(XmlElement parentElement, string qifFileTag)
		{
			IList<XmlElement> childElements = new List<XmlElement>();

			foreach (XmlNode childNode in parentElement.ChildNodes)
			{
				if (childNode.NodeType == XmlNodeType.Element)
				{
					XmlElement childElement = childNode as XmlElement;

					if (childElement.Name == qifFileTag)
						childElements.Add(childElement);
				}
			}

			return childElements;
		}
		#endregion

		public static IList<int> GetIds(XmlElement parentElement)
		{
			IList<int> ids = new List<int>();

			if (parentElement == null)
				return ids;

			IList<XmlElement> idElements = GetChildElements(parentElement, QIFFileTags.Id);
			foreach (XmlElement idElement in idElements)
			{
				// XmlConvert.ToInt32 throws a FormatException when an Id text is not an integer,
				// so one bad entry stops the whole read.
				int id = XmlConvert.ToInt32(idElement.InnerText);
				ids.Add(id);
			}

			return ids;
		}

		#region Geometry

		public static Vector GetVector(XmlNode node, double unitScale)
		{
			IList<double> values = ConvertToDoubles(node.InnerText);
			// The text must hold two or three numbers, and z is 0 unless there are exactly three.
			// For example, "1 2" with a scale of 10 gives (10, 20, 0). With fewer than two numbers
			// the indexing fails, and for empty text ConvertToDoubles returns null.
			Vector direction = new Vector(values[0], values[1], (values.Count == 3) ? values[2] : 0);

			return unitScale * direction;
		}

		public static Point3D GetPoint2D(XmlNode node, double scaleX, double scaleY)
		{
			IList<double> values = ConvertToDoubles(node.InnerText);

			// The x and y values are scaled separately, and z is always 0.
			return new Point3D(values[0] * scaleX, values[1] * scaleY, 0.0);
		}

		public static Point3D GetPoint3D(XmlNode node, double unitScale)
		{
			IList<double> values = ConvertToDoubles(node.InnerText);
			Point3D point = new Point3D(values[0], values[1], (values.Count == 3) ? values[2] : 0);

			return unitScale * point;
		}

		public static Direction GetDirection2D(XmlNode node, double scaleX, double scaleY)
		{
			IList<double> values = ConvertToDoubles(node.InnerText);

			return new Direction(values[0] * scaleX, values[1] * scaleY, 0.0);
		}

		public static Direction GetDirection(XmlNode node)
		{
			IList<double> values = ConvertToDoubles(node.InnerText);

			return new Direction(values[0], values[1], (values.Count == 3) ? values[2] : 0);
		}

		public static Color GetColor(XmlAttribute attribute)
		{
			IList<double> values = ConvertToDoubles(attribute.Value);

			// Each channel is truncated to an int, and Color.FromArgb throws when a value falls
			// outside 0 to 255. Any fourth value is ignored.
			return Color.FromArgb((int)values[0], (int)values[1], (int)values[2]);
		}

		public static Interval GetDomain(XmlAttribute attribute)
		{
			IList<double> values = ConvertToDoubles(attribute.Value);

			return new Interval(values[0], values[1]);
		}

		public static Interval GetDomain(XmlNode node)
		{
			IList<double> values = ConvertToDoubles(node.InnerText);

			return new Interval(values[0], values[1]);
		}
		#endregion

		public static IList<double> GetDoubles(XmlElement arrayBinary)
		{
			int arraySize = XmlConvert.ToInt32(arrayBinary.Attributes[QIFFileTags.N].Value);
			int elementSize = XmlConvert.ToInt32(arrayBinary.Attributes[QIFFileTags.sizeElement].Value);
			byte[] bytes = Convert.FromBase64String(arrayBinary.InnerText);

			IList<double> list = new List<double>();
			// The doubles are decoded eight bytes at a time in BitConverter's platform byte order,
			// so 24 decoded bytes give three values.
			for (int index = 0; index < bytes.Length; index += 8)
			{
				list.Add(BitConverter.ToDouble(bytes, index));
			}
			return list;
		}

		public static IList<double> ConvertToDoubles(string text)
		{
			// Only spaces and newlines separate numbers, so tab-separated values stay in one
			// token. That token fails to parse and becomes 0.
			string[] numbers = text.Trim().Split(new char[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			if ((numbers == null) || (numbers.Length == 0))
				return null;

			IList<double> doubles = new List<double>();
			for (int index = 0; index < numbers.Length; index++)
			{
				string doubleText = numbers[index];

				double doubleResult;
				// Each token is parsed with the invariant culture first and then with the current
				// UI culture. When both attempts fail, the out value is left at 0 and 0 is added,
				// so a bad token never throws. For example, "1,5" fails the invariant parse but
				// can read as 1.5 under a culture that uses a comma as its decimal separator.
				if (!double.TryParse(doubleText, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out doubleResult))
					double.TryParse(doubleText, NumberStyles.Float, System.Globalization.CultureInfo.CurrentUICulture, out doubleResult);

				doubles.Add(doubleResult);
			}

			return doubles;
		}
	}
}
