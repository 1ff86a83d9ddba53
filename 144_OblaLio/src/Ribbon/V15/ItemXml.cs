/*
 * Shared base for the ribbon XML readers and writers. Static helpers read attributes as strings,
 * numbers, booleans and colours with fixed fallbacks. They also pass a child element to the reader
 * for its element name and pass a component to the writer for its runtime type.
 * ReadCommandAttributes stores extra command attributes in an item's Tag and binds a named command
 * through UICommandManager, and WriteCommandAttributes emits those same two values. Items are
 * looked up by id through RibbonManager, so reading an existing id again updates that item instead
 * of adding another.
 */
namespace OblaLio.Ribbon.V15
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Xml;
  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.Controls;
  using OblaLio.UICommands;
  using OblaLio.Ribbon.V14;

  public abstract class ItemXml
  {
    /// <summary>
    /// Turns the manager's EmptyCommand sentinel into null, so callers can use null checks and the
    /// ?? operator.
    /// </summary>
    protected static UICommand GetCommand(IComponent component)
    {
      UICommand command = UICommandManager.Instance.GetUICommand(component);
      if (command != UICommandCollection.EmptyCommand)
      {
        return command;
      }
      return null;
    }

    /// <summary>
    /// Never returns null. Nodes without an attribute collection, such as text nodes, and missing
    /// attributes both give an empty string, which keeps the EqualNames calls from throwing.
    /// </summary>
    protected static string ReadAttribute(XmlNode node, string attributeName)
    {
      if (node.Attributes == null)
      {
        return string.Empty;
      }
      XmlAttribute attribute = node.Attributes[attributeName];
      if (attribute != null)
      {
        return attribute.Value;
      }
      return string.Empty;
    }

    /// <summary>
    /// An absent or empty attribute gives defaultValue, which is -1 unless passed. Any other text
    /// goes through Convert.ToInt32, which throws FormatException on non-numeric text such as
    /// "10px".
    /// </summary>
    protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
    {
      string s = ItemXml.ReadAttribute(node, attributeName);
      if (string.IsNullOrEmpty(s))
      {
        return defaultValue;
      }
      return Convert.ToInt32(s);
    }

    protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
    {
      string s = ItemXml.ReadAttribute(node, attributeName);
      if (string.IsNullOrEmpty(s))
      {
        return -1;
      }
      return Convert.ToInt32(s);
    }

    /// <summary>
    /// Parses with the invariant culture, so "1.5" reads as one and a half regardless of the user's
    /// locale. Null means the attribute was absent.
    /// </summary>
    protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
    {
      string s = ItemXml.ReadAttribute(node, attributeName);
      if (string.IsNullOrEmpty(s))
      {
        return null;
      }
      return new double?(Convert.ToDouble(s, System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Only "true", in any letter case, gives true; "1", "yes" and an absent attribute all give
    /// false.
    /// </summary>
    protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
    {
      return ItemXml.EqualNames(ItemXml.ReadAttribute(node, attributeName), "true");
    }

    /// <summary>
    /// Unlike the overload above, an absent attribute returns defaultValue. Any present value other
    /// than "true" still gives false.
    /// </summary>
    protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
    {
      string s = ItemXml.ReadAttribute(node, attributeName);
      if (string.IsNullOrEmpty(s))
      {
        return defaultValue;
      }
      return ItemXml.EqualNames(s, "true");
    }

    /// <summary>
    /// Returns null when the attribute is absent; otherwise StringHelper converts the text to a
    /// Color.
    /// </summary>
    protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
    {
      string s = ItemXml.ReadAttribute(node, attributeName);
      if (string.IsNullOrEmpty(s))
      {
        return null;
      }
      return new Color?(StringHelper.ConvertFromInvariantStringTo<Color>(s));
    }

    /// <summary>
    /// Tag names are matched case-insensitively, and a fresh reader is made for each element.
    /// Comments, text nodes and unknown names add nothing. Each reader gets the parent collection
    /// to add its item to.
    /// </summary>
    protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
    {
      if (node.NodeType == XmlNodeType.Comment)
      {
        return;
      }
      string name = node.Name;
      if (ItemXml.EqualNames(name, "container"))
      {
        ContainerXml xml = new ContainerXml();
        xml.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "controlContainer"))
      {
        ControlContainerXml xml2 = new ControlContainerXml();
        xml2.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "button"))
      {
        ButtonXml xml3 = new ButtonXml();
        xml3.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "colorButton"))
      {
        ColorButtonXml xml4 = new ColorButtonXml();
        xml4.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "comboBox"))
      {
        ComboBoxXml xml5 = new ComboBoxXml();
        xml5.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "textBox"))
      {
        TextBoxXml xml6 = new TextBoxXml();
        xml6.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "spinBox"))
      {
        SpinBoxXml xml7 = new SpinBoxXml();
        xml7.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "slider"))
      {
        SliderXml xml8 = new SliderXml();
        xml8.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "label"))
      {
        LabelXml xml9 = new LabelXml();
        xml9.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "separator"))
      {
        SeparatorXml xml10 = new SeparatorXml();
        xml10.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "spacer"))
      {
        SpacerXml xml11 = new SpacerXml();
        xml11.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "galleryContainer"))
      {
        GalleryContainerXml xml12 = new GalleryContainerXml();
        xml12.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "checkBox"))
      {
        CheckBoxXml xml13 = new CheckBoxXml();
        xml13.Read(parentSubItems, node);
        return;
      }
      if (ItemXml.EqualNames(name, "radioButton"))
      {
        RadioButtonXml xml14 = new RadioButtonXml();
        xml14.Read(parentSubItems, node);
      }
    }

    /// <summary>
    /// Compares against the enum member's declared name. For example, eOrientation.Vertical gives
    /// "Vertical", so "vertical" matches.
    /// </summary>
    protected static bool EqualNames(string name, Enum value)
    {
      return ItemXml.EqualNames(name, Enum.GetName(value.GetType(), value));
    }

    protected static bool EqualNames(string nameA, string nameB)
    {
      // The comparison ignores case, and nameA must not be null or Equals throws
      // NullReferenceException.
      return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
    }

    protected static IComponent FindRibbonItem(string name)
    {
      return RibbonManager.Instance.FindRibbonItem(name);
    }

    /// <summary>
    /// Type tests run in order and the first match wins, so a component matching several of them
    /// goes to the earliest branch. A component matching no branch writes nothing.
    /// </summary>
    protected static void WriteControl(XmlWriter writer, IComponent component)
    {
      if (component is ButtonItem)
      {
        ButtonXml xml = new ButtonXml();
        xml.Write(writer, component);
      }
      else if (component is GalleryContainer)
      {
        GalleryContainerXml xml2 = new GalleryContainerXml();
        xml2.Write(writer, component);
      }
      else if (component is ItemContainer)
      {
        ContainerXml xml3 = new ContainerXml();
        xml3.Write(writer, component);
      }
      else if (component is ComboBoxItem)
      {
        ComboBoxXml xml4 = new ComboBoxXml();
        xml4.Write(writer, component);
      }
      else if (component is TextBoxItem)
      {
        TextBoxXml xml5 = new TextBoxXml();
        xml5.Write(writer, component);
      }
      else
      {
        // A ControlContainerItem is written only when it hosts a TextBoxX. In that case the hosted
        // control, not the item, is passed to TextBoxXml.
        ControlContainerItem item = component as ControlContainerItem;
        if (item != null)
        {
          TextBoxX childControl = item.Control as TextBoxX;
          if (childControl != null)
          {
            TextBoxXml xml6 = new TextBoxXml();
            xml6.Write(writer, childControl);
            return;
          }
        }
        if (component is LabelItem)
        {
          LabelXml xml7 = new LabelXml();
          xml7.Write(writer, component);
        }
        else
        {
          CheckBoxItem item2 = component as CheckBoxItem;
          if (item2 != null)
          {
            // Check boxes styled as radio buttons are written as radioButton elements, so they
            // read back through RadioButtonXml.
            if (item2.CheckBoxStyle == eCheckBoxStyle.RadioButton)
            {
              RadioButtonXml xml8 = new RadioButtonXml();
              xml8.Write(writer, component);
            }
            else
            {
              CheckBoxXml xml9 = new CheckBoxXml();
              xml9.Write(writer, component);
            }
          }
        }
      }
    }

    /// <summary>
    /// Writes the two attributes that ReadCommandAttributes reads. command is written only when a
    /// real command is bound. commandAttributes comes from the item's Tag when it holds a non-empty
    /// string.
    /// </summary>
    protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
    {
      UICommand command = ItemXml.GetCommand(component);
      if (command != null)
      {
        writer.WriteAttributeString("command", command.CommandName);
      }
      BaseItem item = component as BaseItem;
      if (item != null)
      {
        string str = item.Tag as string;
        if (!string.IsNullOrEmpty(str))
        {
          writer.WriteAttributeString("commandAttributes", str);
        }
      }
    }

    protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
    {
      return ReadCommandAttributes(node,component,string.Empty);
    }

    /// <summary>
    /// Joins the element's commandAttributes and defaultAttributes with a space: "A" and default
    /// "B" give "A B", and an absent attribute with "B" gives "B" after trimming. The result goes
    /// into Tag only when StringHelper deems it significant; otherwise Tag keeps its earlier value.
    /// Text from label, or from text when label is empty, is applied only when no command ends up
    /// bound. Returns the bound command or null.
    /// </summary>
    protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
    {
      BaseItem item = component as BaseItem;
      if (item != null)
      {
        string str = ItemXml.ReadAttribute(node, "commandAttributes");
        if (StringHelper.IsSignificant(defaultAttributes))
        {
          str = str + " " + defaultAttributes;
          str = str.Trim();
        }
        if (StringHelper.IsSignificant(str))
        {
          item.Tag = str;
        }
      }
      string commandName = ItemXml.ReadAttribute(node, "command");
      // A command already bound to the component is kept and takes precedence over the name in the
      // element. Otherwise a non-empty name binds that command, and an empty name yields null.
      UICommand command = string.IsNullOrEmpty(commandName) ? null : (ItemXml.GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandName));
      if ((item != null) && (command == null))
      {
        string text = ItemXml.ReadAttribute(node, "label");
        if (string.IsNullOrEmpty(text))
        {
          text = ItemXml.ReadAttribute(node, "text");
        }
        if (StringHelper.IsSignificant(text))
        {
          item.Text = text;
        }
      }
      return command;
    }

    protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
    {
      BaseItem item = component as BaseItem;
      if (item != null)
      {
        // The current CanCustomize value is the fallback, so an absent attribute leaves it
        // unchanged.
        item.CanCustomize = ItemXml.ReadBooleanAttribute(node, "canCustomize", item.CanCustomize);
      }
    }

    /// <summary>
    /// Looks the id up across the whole ribbon. A found item of the right type is returned where it
    /// is and is not added to parentSubItems. A miss, or an item of another type, creates a new
    /// item named after the id and appends it.
    /// </summary>
    protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
    {
      string name = ItemXml.ReadAttribute(node, "id");
      TBaseItem local = ItemXml.FindRibbonItem(name) as TBaseItem;
      if (local == null)
      {
        local = new TBaseItem { Name = name };
        parentSubItems.Add(local);
      }
      return local;
    }
  }
}
