/*
 * Shared base for the ribbon XML readers and writers. It parses attributes, mapping an absent
 * attribute to a default, and compares names case-insensitively. It also looks up existing ribbon
 * items by id and binds commands through the UI command manager. ReadControl and WriteControl are
 * the two dispatchers: they pick the reader or writer class for an element name or item type, so
 * nested containers and buttons recurse back through them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.Ribbon;
using OblaLio.Ribbon.V20;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V23
{
  using IComponent = System.ComponentModel.IComponent;
  public abstract class ItemXml
  {
    protected static UICommand GetCommand(IComponent component)
    {
      UICommand component1 = UICommandManager.Instance.GetUICommand(component);
      // The manager's EmptyCommand value is turned into null, so callers can test for no command
      // with a null check.
      return component1 != UICommandCollection.EmptyCommand ? component1 : (UICommand) null;
    }

    protected static string ReadAttribute(XmlNode node, string attributeName)
    {
      // Nodes without attributes, such as text nodes, read as empty rather than null, so callers
      // only need IsNullOrEmpty.
      if (node.Attributes == null)
        return string.Empty;
      XmlAttribute attribute = node.Attributes[attributeName];
      return attribute != null ? attribute.Value : string.Empty;
    }

    protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
    {
      string attribute = ItemXml.ReadAttribute(node, attributeName);
      // An absent or empty attribute gives the default. Any other value goes through
      // Convert.ToInt32 and throws FormatException if it is not numeric.
      return string.IsNullOrEmpty(attribute) ? defaultValue : Convert.ToInt32(attribute);
    }

    protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
    {
      string attribute = ItemXml.ReadAttribute(node, attributeName);
      return string.IsNullOrEmpty(attribute) ? -1 : Convert.ToInt32(attribute);
    }

    protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
    {
      string attribute = ItemXml.ReadAttribute(node, attributeName);
      // Parsing uses the invariant culture, so "1.5" reads the same under every locale. An absent
      // attribute gives null.
      return string.IsNullOrEmpty(attribute) ? new double?() : new double?(Convert.ToDouble(attribute, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Only "true", in any casing, is true. An absent or empty attribute, or any other text such as
    /// "yes", is false.
    /// </summary>
    protected static bool ReadBooleanAttribute(XmlNode node, string attributeName) => ItemXml.EqualNames(ItemXml.ReadAttribute(node, attributeName), "true");

    protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
    {
      string attribute = ItemXml.ReadAttribute(node, attributeName);
      // An absent attribute keeps defaultValue. A present value that is not "true" gives false,
      // e.g. "false" and "1" both give false.
      return string.IsNullOrEmpty(attribute) ? defaultValue : ItemXml.EqualNames(attribute, "true");
    }

    protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
    {
      string attribute = ItemXml.ReadAttribute(node, attributeName);
      // An absent attribute gives null, so callers can leave the current color unchanged.
      return string.IsNullOrEmpty(attribute) ? new Color?() : new Color?(StringHelper.ConvertFromInvariantStringTo<Color>(attribute));
    }

    protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
    {
      // Comments are skipped. Element names that match none of the tests below are ignored.
      if (node.NodeType == XmlNodeType.Comment)
        return;
      string name = node.Name;
      if (ItemXml.EqualNames(name, "container"))
      {
        new ContainerXml().Read(parentSubItems, node);
      }
      else
      {
        if (ItemXml.EqualNames(name, "controlContainer"))
        {
          new ControlContainerXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "button"))
        {
          new ButtonXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "colorButton"))
        {
          new ColorButtonXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "comboBox"))
        {
          new ComboBoxXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "textBox"))
        {
          new TextBoxXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "spinBox"))
        {
          new SpinBoxXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "slider"))
        {
          new SliderXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "label"))
        {
          new LabelXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "separator"))
        {
          new SeparatorXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "spacer"))
        {
          new SpacerXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "galleryContainer"))
        {
          new GalleryContainerXml().Read(parentSubItems, node);
          return;
        }
        if (ItemXml.EqualNames(name, "checkBox"))
        {
          new CheckBoxXml().Read(parentSubItems, node);
          return;
        }
        // radioButton is the last recognised name; anything else returns without reading.
        if (!ItemXml.EqualNames(name, "radioButton"))
          return;
        new RadioButtonXml().Read(parentSubItems, node);
      }
    }

    /// <summary>
    /// Compares against the enum member's name, e.g. eButtonStyle.Default matches "default".
    /// </summary>
    protected static bool EqualNames(string name, Enum value) => ItemXml.EqualNames(name, Enum.GetName(value.GetType(), (object) value));

    protected static bool EqualNames(string nameA, string nameB) => nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);

    protected static IComponent FindRibbonItem(string name) => RibbonManager.Instance.FindRibbonItem(name);

    protected static void WriteControl(XmlWriter writer, IComponent component)
    {
      // The first matching test wins, which is why GalleryContainer is checked ahead of the more
      // general ItemContainer. Items that match none of the tests produce no output.
      if (component is ButtonItem)
        new ButtonXml().Write(writer, component);
      else if (component is GalleryContainer)
        new GalleryContainerXml().Write(writer, component);
      else if (component is ItemContainer)
        new ContainerXml().Write(writer, component);
      else if (component is ComboBoxItem)
        new ComboBoxXml().Write(writer, component);
      else if (component is TextBoxItem)
      {
        new TextBoxXml().Write(writer, component);
      }
      else
      {
        // A hosted TextBoxX is written from the inner control, not from the container item.
        if (component is ControlContainerItem controlContainerItem && controlContainerItem.Control is TextBoxX control)
        {
          new TextBoxXml().Write(writer, (IComponent) control);
          return;
        }
        if (component is LabelItem)
        {
          new LabelXml().Write(writer, component);
          return;
        }
        CheckBoxItem checkBoxItem = component as CheckBoxItem;
        if (checkBoxItem == null)
          return;
        // Check boxes with the radio-button style are written as radioButton elements; all others
        // are written as checkBox.
        if (checkBoxItem.CheckBoxStyle == eCheckBoxStyle.RadioButton)
          new RadioButtonXml().Write(writer, component);
        else
          new CheckBoxXml().Write(writer, component);
      }
    }

    protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
    {
      UICommand command = ItemXml.GetCommand(component);
      if (command != null)
        writer.WriteAttributeString("command", command.CommandName);
      // Any string Tag is written back as commandAttributes, including format attributes that
      // ReadCommandAttributes merged in from a default.
      string tag1 = (component as BaseItem)?.Tag as string;
      if (string.IsNullOrEmpty(tag1))
        return;
      writer.WriteAttributeString("commandAttributes", tag1);
    }

    protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component) => ItemXml.ReadCommandAttributes(node, component, string.Empty);

    protected static UICommand ReadCommandAttributes(
      XmlNode node,
      IComponent component,
      string defaultAttributes)
    {
      BaseItem baseItem = component as BaseItem;
      if (baseItem != null)
      {
        string text = ItemXml.ReadAttribute(node, "commandAttributes");
        // Defaults are appended after the XML value and the result is trimmed, e.g.
        // commandAttributes "a" with default "b" gives "a b", and an empty value with default "b"
        // gives "b".
        if (StringHelper.IsSignificant(defaultAttributes))
        {
          text = text + " " + defaultAttributes;
          text = text.Trim();
        }
        // Tag is left unchanged when the combined text is not significant.
        if (StringHelper.IsSignificant(text))
          baseItem.Tag = (object) text;
      }
      string attributeName = ItemXml.ReadAttribute(node, "command");
      // A command already on the component is kept, and only a component with none is bound to the
      // named command. Without a command attribute the result is null.
      UICommand uiCommand = !string.IsNullOrEmpty(attributeName) ? ItemXml.GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, attributeName) : (UICommand) null;
      // Label or text is applied only when no command was resolved, and label takes precedence
      // over text.
      if (baseItem != null && uiCommand == null)
      {
        string attribute = ItemXml.ReadAttribute(node, "label");
        if (string.IsNullOrEmpty(attribute))
          attribute = ItemXml.ReadAttribute(node, "text");
        if (StringHelper.IsSignificant(attribute))
          baseItem.Text = attribute;
      }
      return uiCommand;
    }

    protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
    {
      if (!(component is BaseItem baseItem))
        return;
      // An absent attribute keeps the current CanCustomize. Components that are not a BaseItem are
      // left alone.
      baseItem.CanCustomize = ItemXml.ReadBooleanAttribute(node, "canCustomize", baseItem.CanCustomize);
    }

    protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
    {
      string name = ItemXml.ReadAttribute(node, "id");
      // An item found by id but of a different type casts to null, so a new one is created. A
      // reused item is not added to the parent again.
      TBaseItem component = ItemXml.FindRibbonItem(name) as TBaseItem;
      if (component == null)
      {
        TBaseItem tbaseItem = new TBaseItem();
        tbaseItem.Name = name;
        component = tbaseItem;
        parentSubItems.Add((BaseItem) component);
      }
      return component;
    }
  }
}
