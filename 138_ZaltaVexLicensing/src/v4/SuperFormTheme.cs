using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
  /// <summary>Class container for <see cref="SuperForm"/> style and properties.</summary>
  /// <remarks>
  /// This class container holds the various colors, images and other properties that define
  /// the style and appearance of <see cref="SuperForm"/> instances. Every <seealso cref="SuperForm"/> has
  /// a <seealso cref="SuperForm.Theme">Theme</seealso> that determines its appearance.
  /// </remarks>
  [Serializable]
	internal sealed partial class SuperFormTheme : IChange
  {
    /// <summary>
    /// Used by ReadFromXml when the read colors hold no "Base" entry (Color.Empty).
    /// </summary>
    public static readonly Color DefaultBaseColor = Color.FromArgb (0, 128, 192);

		/// <summary>An empty theme: its bags are created and hooked, so their changes reach Changed.</summary>
		public SuperFormTheme()
		{
			_images = new ImageBag();
			_images.Changed += new ChangeEventHandler(_images_Changed);
			_colors = new ColorBag();
			_colors.Changed += new ChangeEventHandler(_colors_Changed);
			_properties = new PropertyBag();
			_properties.Changed += new ChangeEventHandler(_properties_Changed);
		}

		/// <summary>
		/// _colors is readonly and used here, so the chained parameterless constructor must create
		/// the bags before the base color is applied.
		/// </summary>
		public SuperFormTheme (Color baseColor) : this()
		{
			this.SetBaseColor (baseColor, true);
		}

    #region IChange Implementation

		public event v3.ChangeEventHandler Changed;

    private readonly ImageBag _images;
    private readonly ColorBag _colors;
		private Skin _buttonSkin;
		private readonly PropertyBag _properties;
    private int _updateCount;
    private bool _isReadOnly;

		/// <summary>
		/// While any BeginUpdate is outstanding, individual changes are dropped rather than queued;
		/// EndUpdate raises one Refresh event in their place.
		/// </summary>
		private void OnChanged (ChangeEventArgs e)
    {
			while (true)
			{
      if (!(this.Changed == null || _updateCount != 0)) this.Changed (this, e);
			return;
		}
		}

    private void _properties_Changed(object sender, ChangeEventArgs e)
		{
			while (true)
			{
			// The same args object travels up the chain: the raising bag is pushed and Name is
			// overwritten with the bag's name, so listeners on the theme see "Properties" rather
			// than the inner name.
			e.BubbleStack.Push (sender);
      e.Name = "Properties";
      OnChanged (e);
			return;
		}
		}

    private void _colors_Changed(object sender, ChangeEventArgs e)
		{
			while (true)
			{
			e.BubbleStack.Push (sender);
      e.Name = "Colors";
      OnChanged(e);

			return;
		}
		}

    private void _images_Changed(object sender, ChangeEventArgs e)
		{
			while (true)
			{
			e.BubbleStack.Push (sender);
      e.Name = "Images";
      OnChanged(e);
			return;
		}
		}

    #endregion

    #region Properties

    /// <summary>Gets the <see cref="ImageBag"/> for this style.</summary>
    public ImageBag Images { get { return _images;} }

    /// <summary>Gets the <see cref="ColorBag"/> for this style.</summary>
    public ColorBag Colors { get { return _colors; } }

		/// <summary>Gets or sets the button skin.</summary>
		public Skin ButtonSkin
		{
			get { return _buttonSkin; }
			set 
			{
			while (true)
			{
				// The old skin is unhooked before the swap so its later changes no longer reach
				// this theme. Replacing the skin raises no Changed event itself.
				if (_isReadOnly) throw new InvalidOperationException (SR.GetString ("E_ReadOnlyObject", "Theme"));
				if (_buttonSkin != null) _buttonSkin.Changed -= new EventHandler(_buttonSkin_Changed);
				_buttonSkin = value; 
        if (value != null) value.Changed += new EventHandler(_buttonSkin_Changed);
				return;
      }
			}
		}

		private void _buttonSkin_Changed (object sender, EventArgs e)
		{
			// Skin raises plain EventArgs, so a ChangeEventArgs naming "ButtonSkin" is built here.
			OnChanged (new ChangeEventArgs { Name = "ButtonSkin", Element = this });
		}

		/// <summary>Gets the <see cref="PropertyBag"/> for this style.</summary>
		public PropertyBag Properties { get { return _properties; } }

		#endregion

    #region Methods

    /// <summary>Marks the beginning of a set of attribute changes.</summary>
    /// <remarks>
    /// To improve performance, issue one call to the <seealso cref="BeginUpdate">BeginUpdate</seealso>
    /// method, call one or more of the other methods and then call the <seealso cref="EndUpdate">EndUpdate</seealso>
    /// method instance to end updating and raise the <seealso cref="IChange.Changed">Changed</seealso> event.
    /// The <seealso cref="BeginUpdate">BeginUpdate</seealso> and <seealso cref="EndUpdate">EndUpdate</seealso> methods
    /// are nestable. This means that you can call <seealso cref="BeginUpdate">BeginUpdate</seealso>
    /// again after the first call and add more changes, which increments the update count. As long
    /// as the update count doesn't reach zero, the changes will remain pending.
    /// </remarks>
		public void BeginUpdate()
		{
			System.Threading.Interlocked.Increment (ref _updateCount);
    }

    /// <summary>Marks the end of a set of attribute changes.</summary>
    /// <remarks>
    /// If the update count returns to zero, this method raises the <seealso cref="IChange.Changed">Changed</seealso>
    /// event listing all members as changed.
    /// </remarks>
		public void EndUpdate()
		{
			while (true)
			{
			int val = System.Threading.Interlocked.Decrement (ref _updateCount);
			// An EndUpdate without a matching BeginUpdate throws.
			if (val < 0) throw new InvalidOperationException (SR.GetString ("E_UnbalancedUpdate"));
			// Reaching zero raises a single Refresh with CollectionItem "[ALL]", meaning every
			// member may have changed.
			if (val == 0) OnChanged (new ChangeEventArgs { Name = "Theme", Element = this, CollectionItem = "[ALL]", CollectionAction = CollectionChangeAction.Refresh });
			return;
    }
    }

    public void SetBaseColor (Color color, bool overwriteExisting)
    {
      _colors.SetBaseColor (color, overwriteExisting);
    }

		#endregion

		public void MakeReadOnly()
		{
			while (true)
			{

			_images.MakeReadOnly();
			_colors.MakeReadOnly();
			_properties.MakeReadOnly();

			// The skin is frozen only if present; a null skin can still not be assigned later
			// because the setter checks _isReadOnly.
			if (_buttonSkin != null) _buttonSkin.MakeReadOnly();

			_isReadOnly = true;

		return;
		}
		}

		#region XML Serialization

		public bool WriteToXml (XmlWriter writer, LicenseSaveType signing)
		{
			while (true)
			{
			Check.NotNull (writer, "writer"); 

			// Returns true without writing anything when no part has content; this method never
			// returns false.
			if (!this.ShouldSerialize()) return true;

			writer.WriteStartElement ("Theme");
			_colors.WriteToXml (writer, signing);
			_images.WriteToXml (writer, signing);
			_properties.WriteToXml (writer, signing);
			
			if (_buttonSkin != null) _buttonSkin.WriteToXml (writer, signing);

			writer.WriteEndElement();
			
			return true;
		}
		}

		public bool ShouldSerialize()
		{
			while (true)
			{

				// The skin counts only when it is present and its own ShouldSerialize(true)
				// reports content.
				if (_colors.ShouldSerialize() 
        || _images.ShouldSerialize() 
        || _properties.ShouldSerialize() 
        || (_buttonSkin != null && _buttonSkin.ShouldSerialize(true))
				) return true;

			return false;
		}
		}

		public bool ReadFromXml (XmlReader reader)
		{
			while (true)
			{
			// Everything is cleared before parsing, so a false return leaves the theme partly
			// filled and the reader inside the element.
			if (_isReadOnly) throw new InvalidOperationException (SR.GetString ("E_ReadOnlyObject", "Theme"));
			
			if (_buttonSkin != null) _buttonSkin.Changed -= new EventHandler(_buttonSkin_Changed);
			_buttonSkin = null;
			_colors.Dictionary.Clear();
			_images.Dictionary.Clear();
			_properties.Dictionary.Clear();

			if (_buttonSkin != null) 
			{
				_buttonSkin.Changed -= new EventHandler(_buttonSkin_Changed);
				_buttonSkin = null;
			}

			reader.MoveToContent();

			// An empty or differently named element has just one node consumed, leaving default
			// colors only.
			if (reader.Name == "Theme" && !reader.IsEmptyElement)
			{
				reader.Read ();

				while (!reader.EOF)
				{
					reader.MoveToContent();

					if (reader.IsStartElement())
					{
						switch (reader.Name)
						{
							case "Colors":
								if (!_colors.ReadFromXml (reader)) return false;
								break;
							case "Images":
								if (!_images.ReadFromXml (reader)) return false;
								break;
							case "Properties":
								if (!_properties.ReadFromXml (reader)) return false;
								break;
							case "Skin":
								_buttonSkin = new Skin ();
								if (!_buttonSkin.ReadFromXml (reader)) return false;
								// The new skin is hooked only after it reads successfully, so its
								// load raises no ButtonSkin change here.
								_buttonSkin.Changed += new EventHandler(_buttonSkin_Changed);
								break;
							default:
								reader.Skip();
								break;
						}
					}
					else
					{
						reader.Read();
						break;
					}
				}
			}
			else
			{
				reader.Read ();
			}

			// This runs even when no Theme element was read: a missing "Base" falls back to
			// DefaultBaseColor, always with overwriteExisting false.
			Color baseColor = _colors["Base"];
			if (baseColor == Color.Empty)
				_colors.SetBaseColor (DefaultBaseColor, false);
			else
				_colors.SetBaseColor (baseColor, false);
			
			return true;
		}
		}
		#endregion

	}
}
