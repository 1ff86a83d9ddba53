using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Drawing.Imaging;
using System.ComponentModel;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4 {
	/// <summary>
	/// Skin sets pool settings to be used to apply to controls
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	internal sealed class Skin {
		#region Event Management
		/// <summary>
		/// Every setter except Shadow raises Changed itself. Shadow raises nothing on assignment
		/// and instead forwards the DropShadow's own Changed events.
		/// </summary>
		public event EventHandler Changed;

		private void OnChanged(EventArgs e) {
			if (Changed != null)
				Changed(this, e);
		}

		/// <summary>
		/// Re-raises shadow edits as changes of this skin, so listeners need to subscribe only
		/// here.
		/// </summary>
		private void _shadow_Changed(object sender, EventArgs e) {
			OnChanged(e);
		}

		#endregion
		#region Property
		/// <summary>
		/// Gets if the skin is read only
		/// </summary>
		public bool IsReadOnly { get { return this._isReadOnly; } }


		/// <summary>
		/// Gets or sets the image of the skin
		/// </summary>
		public Bitmap Image {
			get { return this._image; }
			set {
				// The cached encoding and url describe the previous image, so they are dropped
				// together with it.
				this._image = value;
				this._imageEncoding = null;
				this._imageUrl = null;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the flat image of the skin
		/// </summary>
		public Bitmap FlatImage {
			get { return this._flatImage; }
			set {
				// FlatImage is not part of ShouldSerialize or the XML, so it does not survive a
				// write and read round trip. Changed is raised even when the value is the same.
				this._flatImage = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the text color of the to be skined control
		/// </summary>
		public Color TextColor {
			get { return this._textColor; }
			set {
				// Changed is raised only for a real change; assigning the same color stays silent.
				if (this._textColor != value) {
					this._textColor = value;
					this.OnChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the left edge of the skin
		/// </summary>
		[DefaultValue(1)]
		public int EdgeLeftWidth {
			get { return this._edgeLeftWidth; }
			set {
				// Zero and negative sizes are rejected. 1 is the default, and WriteToXml omits it.
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");

				this._edgeLeftWidth = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the width of the Right edge of the skin
		/// </summary>
		[DefaultValue(1)]
		public int EdgeRightWidth {
			get { return this._edgeRightWidth; }
			set {
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");

				this._edgeRightWidth = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the height of the Top edge of the skin
		/// </summary>

		[DefaultValue(1)]
		public int EdgeTopHeight {
			get { return this._edgeTopHeight; }
			set {
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");

				this._edgeTopHeight = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the height of the Bottom edge of the skin
		/// </summary>
		[DefaultValue(1)]
		public int EdgeBottomHeight {
			get { return this._edgeBottomHeight; }
			set {
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");

				this._edgeBottomHeight = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the scaling to apply to top edge
		/// </summary>
		[DefaultValue(EdgeScaling.Stretch)]
		public EdgeScaling EdgeScalingTop {
			get { return this._edgeScalingTop; }
			set {
				this._edgeScalingTop = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the scaling to apply to bottom edge
		/// </summary>
		[DefaultValue(EdgeScaling.Stretch)]
		public EdgeScaling EdgeScalingBottom {
			get { return this._edgeScalingBottom; }
			set {
				this._edgeScalingBottom = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the scaling to apply to right edge
		/// </summary>
		[DefaultValue(EdgeScaling.Stretch)]
		public EdgeScaling EdgeScalingRight {
			get { return this._edgeScalingRight; }
			set {
				this._edgeScalingRight = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the scaling to apply to left edge
		/// </summary>
		[DefaultValue(EdgeScaling.Stretch)]
		public EdgeScaling EdgeScalingLeft {
			get { return this._edgeScalingLeft; }
			set {
				this._edgeScalingLeft = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the scaling to apply to center area
		/// </summary>
		[DefaultValue(EdgeScaling.Stretch)]
		public EdgeScaling EdgeScalingCenter {
			get { return this._edgeScalingCenter; }
			set {
				this._edgeScalingCenter = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the X offset of the text
		/// </summary>
		[DefaultValue(0)]
		public int TextOffsetX {
			get { return this._textOffsetX; }
			set {
				this._textOffsetX = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the Y offset of the text
		/// </summary>
		[DefaultValue(0)]
		public int TextOffsetY {
			get { return this._textOffsetY; }
			set {
				this._textOffsetY = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the Y offset of the text when the skin is colored as down
		/// </summary>
		[DefaultValue(1)]
		public int DownTextDeltaY {
			get { return this._downTextDeltaY; }
			set {
				this._downTextDeltaY = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the X offset of the text when the skin is colored as down
		/// </summary>
		[DefaultValue(1)]
		public int DownTextDeltaX {
			get { return this._downTextDeltaX; }
			set {
				this._downTextDeltaX = value;
				this.OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the drop shadow formatting for the skin
		/// </summary>
		public DropShadow Shadow {
			get { return this._shadow; }
			set {
				// Unhook the old shadow first, or it would keep raising Changed on this skin. A
				// null value becomes a fresh DropShadow, so the field is non-null after any
				// assignment.
				if (this._shadow != null)
					this._shadow.Changed -= new EventHandler(this._shadow_Changed);

				if (value == null)
					value = new DropShadow();

				this._shadow = value;
				this._shadow.Changed += new EventHandler(this._shadow_Changed);
			}
		}

		/// <summary>
		/// Returns if the Shadow should be saved on serialization
		/// </summary>
		private bool ShouldSerializeShadow() {
			// The designer and property grid find this method by name. It dereferences _shadow
			// without a null check.
			return this._shadow.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Shadow value to its default
		/// </summary>
		private void ResetShadow() {
			this._shadow.Reset();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Returns the skin in a string form
		/// </summary>
		public override string ToString() {
			// Becomes the collapsed text of the expandable property in a property grid, so that
			// text stays blank.
			return "";
		}

		/// <summary>
		/// Writes a skin value to xml
		/// </summary>
		/// <returns>If a value was written</returns>
		public bool WriteToXml(XmlWriter writer, LicenseSaveType signing) {
			// When nothing differs from the defaults, nothing is written and false is returned.
			// signing is only passed on to the shadow.
			Check.NotNull(writer, "writer");

			if (!this.ShouldSerialize(true))
				return false;

			writer.WriteStartElement("Skin");
			// ShouldSerialize(false) ignores the shadow. A skin that only has a custom shadow
			// writes an empty Skin element holding just the Shadow child.
			if (this.ShouldSerialize(false)) {
				// Write attributes
				if (this._textColor != Color.Black) writer.WriteAttributeString("tc", ImageEffects.ToRGBHex(this._textColor));

				if (this._edgeLeftWidth != 1) writer.WriteAttributeString("elw", XmlConvert.ToString(this._edgeLeftWidth));
				if (this._edgeRightWidth != 1) writer.WriteAttributeString("erw", XmlConvert.ToString(this._edgeRightWidth));
				if (this._edgeTopHeight != 1) writer.WriteAttributeString("eth", XmlConvert.ToString(this._edgeTopHeight));
				if (this._edgeBottomHeight != 1) writer.WriteAttributeString("ebh", XmlConvert.ToString(this._edgeBottomHeight));

				// Enums are stored as their integer values, so renumbering EdgeScaling changes how
				// saved skins read back.
				if (this._edgeScalingLeft != EdgeScaling.Stretch) writer.WriteAttributeString("els", XmlConvert.ToString((int)this._edgeScalingLeft));
				if (this._edgeScalingRight != EdgeScaling.Stretch) writer.WriteAttributeString("ers", XmlConvert.ToString((int)this._edgeScalingRight));
				if (this._edgeScalingTop != EdgeScaling.Stretch) writer.WriteAttributeString("ets", XmlConvert.ToString((int)this._edgeScalingTop));
				if (this._edgeScalingBottom != EdgeScaling.Stretch) writer.WriteAttributeString("ebs", XmlConvert.ToString((int)this._edgeScalingBottom));
				if (this._edgeScalingCenter != EdgeScaling.Stretch) writer.WriteAttributeString("ecs", XmlConvert.ToString((int)this._edgeScalingCenter));

				if (this._textOffsetX != 0) writer.WriteAttributeString("ox", XmlConvert.ToString(this._textOffsetX));
				if (this._textOffsetY != 0) writer.WriteAttributeString("oy", XmlConvert.ToString(this._textOffsetY));

				if (this._downTextDeltaX != 1) writer.WriteAttributeString("dox", XmlConvert.ToString(this._downTextDeltaX));
				if (this._downTextDeltaY != 1) writer.WriteAttributeString("doy", XmlConvert.ToString(this._downTextDeltaY));

				if (this._imageEncoding != null || this._imageUrl != null || this._image != null) {
					writer.WriteStartElement("Image");
					// A url takes precedence, and the embedded base64 PNG is written only when
					// there is no url.
					if (this._imageUrl != null) writer.WriteAttributeString("url", this._imageUrl);
					if (this._imageUrl == null) {
						// Serialize Image
						if (this._imageEncoding == null) {
							int len = this._image.Width * this._image.Height;
							
							using (MemoryStream ms = new MemoryStream(len)) {
								this._image.Save(ms, ImageFormat.Png);
								this._imageEncoding = Convert.ToBase64String(ms.ToArray());
							}
						}

						writer.WriteString(this._imageEncoding);
					}
					writer.WriteEndElement();
				}
			}

			// Written after the attributes and Image, as a child element of Skin.
			if (this.ShouldSerializeShadow())
				this._shadow.WriteToXml(writer, signing);

			writer.WriteEndElement();

			return true;
		}

		/// <summary>
		/// Returns if the skin contains any non-default values
		/// </summary>
		public bool ShouldSerialize(bool includeChildren) {
			// These conditions and defaults must mirror the ones in WriteToXml and ReadFromXml, or
			// defaults get written or values get lost.
			if (this._textColor != Color.Black
				|| this._edgeLeftWidth != 1
				|| this._edgeRightWidth != 1
				|| this._edgeTopHeight != 1
				|| this._edgeBottomHeight != 1
				|| this._edgeScalingLeft != EdgeScaling.Stretch
				|| this._edgeScalingRight != EdgeScaling.Stretch
				|| this._edgeScalingTop != EdgeScaling.Stretch
				|| this._edgeScalingBottom != EdgeScaling.Stretch
				|| this._edgeScalingCenter != EdgeScaling.Stretch
				|| this._textOffsetX != 0
				|| this._textOffsetY != 0
				|| this._downTextDeltaX != 1
				|| this._downTextDeltaY != 1
				|| this._imageEncoding != null || this._imageUrl != null || this._image != null
				) return true;

			if (includeChildren && this.ShouldSerializeShadow()) return true;
			return false;
		}

		/// <summary>
		/// Restores a Skin settings object from xml
		/// </summary>
		/// <returns>If the skin object was restored</returns>
		public bool ReadFromXml(XmlReader reader) {
			Check.NotNull(reader, "reader");

			// The reader must be positioned on the Skin element. Otherwise it is left unmoved and
			// false is returned.
			if (reader.Name != "Skin")
				return false;

			// Fields are assigned directly, bypassing the setters, so there is no range check and
			// no Changed event. A missing attribute restores the default that WriteToXml omits.
			// Attributes are read here before Read moves off the element.
			string value = reader.GetAttribute("tc");
			if (value != null)
				this._textColor = ImageEffects.FromRGBHex(value);
			else
				this._textColor = Color.Black;

			value = reader.GetAttribute("elw");
			if (value != null)	this._edgeLeftWidth = Toolbox.FastParseInt32(value);
			else this._edgeLeftWidth = 1;

			value = reader.GetAttribute("erw");
			if (value != null)	this._edgeRightWidth = Toolbox.FastParseInt32(value);
			else this._edgeRightWidth = 1;

			value = reader.GetAttribute("eth");
			if (value != null)	this._edgeTopHeight = Toolbox.FastParseInt32(value);
			else this._edgeTopHeight = 1;

			value = reader.GetAttribute("ebh");
			if (value != null) this._edgeBottomHeight = Toolbox.FastParseInt32(value);
			else this._edgeBottomHeight = 1;

			value = reader.GetAttribute("els");
			if (value != null) this._edgeScalingLeft = (EdgeScaling)Toolbox.FastParseInt32(value);
			else this._edgeScalingLeft = EdgeScaling.Stretch;
			value = reader.GetAttribute("ers");
			if (value != null) this._edgeScalingRight = (EdgeScaling)Toolbox.FastParseInt32(value);
			else this._edgeScalingRight = EdgeScaling.Stretch;
			value = reader.GetAttribute("ets");
			if (value != null) this._edgeScalingTop = (EdgeScaling)Toolbox.FastParseInt32(value);
			else this._edgeScalingTop = EdgeScaling.Stretch;
			value = reader.GetAttribute("ebs");
			if (value != null) this._edgeScalingBottom = (EdgeScaling)Toolbox.FastParseInt32(value);
			else this._edgeScalingBottom = EdgeScaling.Stretch;
			value = reader.GetAttribute("ecs");
			if (value != null) this._edgeScalingCenter = (EdgeScaling)Toolbox.FastParseInt32(value);
			else this._edgeScalingCenter = EdgeScaling.Stretch;

			value = reader.GetAttribute("ox");
			if (value != null) this._textOffsetX = Toolbox.FastParseInt32(value);
			else this._textOffsetX = 0;
			value = reader.GetAttribute("oy");
			if (value != null) this._textOffsetY = Toolbox.FastParseInt32(value);
			else this._textOffsetY = 0;

			value = reader.GetAttribute("dox");
			if (value != null)	this._downTextDeltaX = Toolbox.FastParseInt32(value);
			else this._downTextDeltaX = 1;
			value = reader.GetAttribute("doy");
			if (value != null)	this._downTextDeltaY = Toolbox.FastParseInt32(value);
			else this._downTextDeltaY = 1;

			// Cleared first, so a Skin element without an Image child ends with no image.
			this._image = null;
			this._imageUrl = null;
			this._imageEncoding = null;

			// An empty element has no Shadow child, so the shadow goes back to its defaults. Read
			// moves the reader past the element.
			if (reader.IsEmptyElement) {
				this._shadow.Reset();

				reader.Read();
				return true;
			}
			reader.Read();

			while (!reader.EOF) {
				reader.MoveToContent();

				// The end tag of Skin is consumed and ends the loop.
				if (!reader.IsStartElement()) {
					reader.Read();
					break;
				}

				switch (reader.Name) {
					case "Image":
						// A url image is loaded again from its source. If it cannot be loaded,
						// false is returned, with the attributes already applied.
						this._imageUrl = reader.GetAttribute("url");
						if (this._imageUrl != null) {
							this._image = Toolbox.GetImage(this._imageUrl, null) as Bitmap;
							if (this._image == null)
								return false;

							reader.Skip();
							continue;
						}

						if (reader.IsEmptyElement)
							return false;
						reader.Read();

						this._imageEncoding = reader.ReadString();
						reader.Read();

						// Malformed base64 makes FromBase64String throw a FormatException instead
						// of returning false.
						using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(this._imageEncoding))) {
							using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms)) {
								this._image = new Bitmap(img);
							}
						}
						continue;

					case "Shadow":
						// The shadow reads its own element and leaves the reader after it, so the
						// loop continues without Skip.
						if (!this._shadow.ReadFromXml(reader))
							return false;
							
						continue;
				}

				// Unknown child elements are skipped whole.
				reader.Skip();
			}

			return true;
		}


		/// <summary>
		/// Marks the skin as read-only and cannot be modified
		/// Only done internally on built-in skins
		/// </summary>
		public void MakeReadOnly() {
			this.MakeReadOnly(true);
		}

		/// <summary>
		/// Unlike the public overload, this one can also clear the flag.
		/// </summary>
		internal void MakeReadOnly(bool readOnly) {
			this._isReadOnly = readOnly;
		}

		#endregion

		#region Implementation Fields

		private bool _isReadOnly;

		private Bitmap _image;													// Specifies the image to use for the skin
		/// <summary>
		/// The base64 PNG text read from XML.
		/// </summary>
		private string _imageEncoding;
		/// <summary>
		/// Where the image was loaded from. When set, only the url is saved.
		/// </summary>
		private string _imageUrl;



		private Bitmap _flatImage;												// Image used when flat

		private Color _textColor;												// Specifies the color to use for text
		private int _edgeLeftWidth;
		private int _edgeRightWidth;
		private int _edgeTopHeight;
		private int _edgeBottomHeight;

		private EdgeScaling _edgeScalingTop;													// Specifies the edge scaling options	
		private EdgeScaling _edgeScalingBottom;
		private EdgeScaling _edgeScalingRight;
		private EdgeScaling _edgeScalingLeft;
		private EdgeScaling _edgeScalingCenter;

		private int _textOffsetX;
		private int _textOffsetY;
		private int _downTextDeltaY;
		private int _downTextDeltaX;

		private DropShadow _shadow;
		#endregion
	}
}
