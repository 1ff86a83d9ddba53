/*
 * Shared base for the ribbon XML readers and writers. ReadControl and WriteControl dispatch to the
 * matching subclass by element name or item type, and the subclasses call back into them for
 * nested children, so a whole ribbon tree is read or written recursively. The helpers turn missing
 * attributes into an empty string, -1 or a default, and compare names case-insensitively.
 * DemandComponent reuses items already registered with RibbonManager.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public abstract class ItemXml
  {
    protected static UICommand GetCommand(IComponent component)
    {
      // The manager's EmptyCommand sentinel is turned into null, so callers only test for null.
      UICommand command = UICommandManager.Instance.GetUICommand(component);
      if (command != UICommandCollection.EmptyCommand)
        return command;
      return null;
    }

    protected static string ReadAttribute(XmlNode node, string attributeName)
    {
      // Non-element nodes such as text or whitespace have no attribute collection, so they read as
      // if every attribute were missing.
      if (node.Attributes == null)
        return string.Empty;
      XmlAttribute xmlAttribute = node.Attributes[attributeName];
      if (xmlAttribute == null)
        return string.Empty;
      return xmlAttribute.Value;
    }

    protected static int ReadSizeAttribute(XmlNode node, string attributeName)
    {
      string attribute = ReadAttribute(node, attributeName);
      if (string.IsNullOrEmpty(attribute))
        return -1;
      // Non-numeric text throws a FormatException; callers treat the -1 result as absent.
      return Convert.ToInt32(attribute);
    }

    protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
    {
      // Only true, in any letter case, gives true; yes, 1 or a missing attribute all give false.
      return EqualNames(ReadAttribute(node, attributeName), "true");
    }

    protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
    {
      string attribute = ReadAttribute(node, attributeName);
      if (string.IsNullOrEmpty(attribute))
        return defaultValue;
      return EqualNames(attribute, "true");
    }

    protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
    {
      if (node.NodeType == XmlNodeType.Comment)
        return;
      string name = node.Name;
      if (EqualNames(name, "container"))
      {
        // Element names are matched case-insensitively; comments are skipped, and any unrecognised
        // name, including whitespace or text nodes, is ignored without error.
        new ContainerXml().Read(parentSubItems, node);
      }
      else
      {
        if (EqualNames(name, "button"))
        {
          new ButtonXml().Read(parentSubItems, node);
          return;
        }
        if (EqualNames(name, "colorButton"))
        {
          new ColorButtonXml().Read(parentSubItems, node);
          return;
        }
        if (EqualNames(name, "comboBox"))
        {
          new ComboBoxXml().Read(parentSubItems, node);
          return;
        }
        if (EqualNames(name, "textBox"))
        {
          new TextBoxXml().Read(parentSubItems, node);
          return;
        }
        if (EqualNames(name, "label"))
        {
          new LabelXml().Read(parentSubItems, node);
          return;
        }
        if (EqualNames(name, "galleryContainer"))
        {
          new GalleryContainerXml().Read(parentSubItems, node);
          return;
        }
        if (EqualNames(name, "checkBox"))
        {
          new CheckBoxXml().Read(parentSubItems, node);
          return;
        }
      }
    }

    protected static bool EqualNames(string name, Enum value)
    {
      // The enum member's declared name is compared, so the string "Middle" or "middle" matches
      // eVerticalItemsAlignment.Middle.
      return EqualNames(name, Enum.GetName(value.GetType(), value));
    }

    protected static bool EqualNames(string nameA, string nameB)
    {
      return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
    }

    protected static IComponent FindRibbonItem(string name)
    {
      return RibbonManager.Instance.FindRibbonItem(name);
    }

    protected static void WriteControl(XmlWriter writer, IComponent component)
    {
      // The first matching test wins, so a more derived type must be tested before any base type
      // it shares; items of unlisted types produce no element.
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
        ControlContainerItem controlContainerItem = component as ControlContainerItem;
        TextBoxX control;
        // A text box hosted in a ControlContainerItem is written through the hosted TextBoxX, so
        // its id comes from the control's Name.
        if (controlContainerItem != null && (control = controlContainerItem.Control as TextBoxX) != null)
          new TextBoxXml().Write(writer, (IComponent) control);
        else if (component is LabelItem)
          new LabelXml().Write(writer, component);
        else if (component is CheckBoxItem)
          new CheckBoxXml().Write(writer, component);
      }
    }

    protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
    {
      // The command attribute is written only when a real command is bound, and commandAttributes
      // only when the item's Tag is a non-empty string.
      if (GetCommand(component) != null)
        writer.WriteAttributeString("command", GetCommand(component).CommandName);
      BaseItem baseItem;
      if ((baseItem = component as BaseItem) == null)
        return;
      string tag = baseItem.Tag as string;
      if (string.IsNullOrEmpty(tag))
        return;
      writer.WriteAttributeString("commandAttributes", tag);
    }

    protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
    {
      return ReadCommandAttributes(node, component, string.Empty);
    }

    protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
    {
      BaseItem baseItem = component as BaseItem;
      if (baseItem != null)
      {
        string str = ReadAttribute(node, "commandAttributes");
        // For example, commandAttributes "a" with default "b" yields "a b"; with no attribute it
        // yields "b" after trimming.
        if (!string.IsNullOrEmpty(defaultAttributes))
        {
          str = str + " " + defaultAttributes;
          str = str.Trim();
        }
        // Tag is replaced only by a non-empty string, so otherwise a Tag set earlier by the caller
        // survives.
        if (!string.IsNullOrEmpty(str))
          baseItem.Tag = str;
      }
      string attribute = ReadAttribute(node, "command");
      UICommand uiCommand = GetCommand(component);
      // An already bound command is kept; the command attribute only binds items that have none.
      if (uiCommand == null && !string.IsNullOrEmpty(attribute))
        uiCommand = UICommandManager.Instance.SetUICommand(component, attribute);
      if (baseItem != null)
      {
        // A non-empty label becomes the item's Text here inside the command step, so it overrides
        // any Text a caller set earlier.
        string str = ReadAttribute(node, "label");
        if (!string.IsNullOrEmpty(str))
          baseItem.Text = str;
      }
      return uiCommand;
    }

    protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
    {
      BaseItem baseItem = component as BaseItem;
      if (baseItem == null)
        return;
      baseItem.CanCustomize = ReadBooleanAttribute(node, "canCustomize", baseItem.CanCustomize);
    }

    protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
    {
      string attribute1 = ReadAttribute(node, "id");
      // An existing item with this id is reused and stays where it is. If none exists, or the
      // found item is of another type, a new one is named and added to the parent collection.
      TBaseItem tbaseItem = FindRibbonItem(attribute1) as TBaseItem;
      if ((object) tbaseItem == null)
      {
        tbaseItem = new TBaseItem();
        tbaseItem.Name = attribute1;
        parentSubItems.Add(tbaseItem);
      }
      return tbaseItem;
    }
  }
}
