/*
 * Reads textBox elements as DotNetBar TextBoxX controls hosted in a ControlContainerItem. Write
 * saves either TextBoxItem objects or hosted TextBoxX controls. The container is found or created
 * by id, while a fresh TextBoxX is built and assigned as its control on every read. Single-line
 * boxes get a key handler that swallows Enter.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class TextBoxXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      CreateTextBox(parentSubItems, node);
    }

    private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
    {
      // This is read before the control is built because it decides Multiline and whether the
      // Enter handler is attached.
      bool multiline = ReadBooleanAttribute(node, "multiline");
      ControlContainerItem instance1 = DemandComponent<ControlContainerItem>(parentSubItems, node);
      TextBoxX textBoxX = new TextBoxX();
      textBoxX.Border.Class = "TextBoxBorder";
      ((TextBoxBase) textBoxX).Multiline = multiline;
      instance1.Control = (Control) textBoxX;
      int width = ReadSizeAttribute(node, "width");
      int height = ReadSizeAttribute(node, "height");
      // If only one dimension is given, the other keeps the control's size.
      if (width > 0 || height > 0)
        ((Control) textBoxX).Size = new Size(width > 0 ? width : textBoxX.Width, height > 0 ? height : textBoxX.Height);
      ReadCanCustomizeAttribute(node, (IComponent) instance1);
      // Command attributes go to the TextBoxX, not the container; since it is a Control rather
      // than a BaseItem, only the command is bound and no Tag or label is set.
      ReadCommandAttributes(node, (IComponent) textBoxX);
      if (multiline)
        return;
      ((Control) textBoxX).KeyPress += new KeyPressEventHandler(textBox_KeyPress);
      ((System.ComponentModel.Component) textBoxX).Disposed += (EventHandler) ((a, b) => ((Control) textBoxX).KeyPress -= new KeyPressEventHandler(textBox_KeyPress));
    }

    private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Only a carriage return is marked handled, so the single-line box does not process Enter;
      // other keys pass through.
      if (e.KeyChar != '\r')
        return;
      e.Handled = true;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      TextBoxItem textBoxItem;
      if ((textBoxItem = component as TextBoxItem) != null)
      {
        using (new XmlWriteElement(writer, "textBox"))
        {
          writer.WriteAttributeString("id", textBoxItem.Name);
          writer.WriteAttributeString("width", ((BaseItem) textBoxItem).Size.Width.ToString());
          writer.WriteAttributeString("height", ((BaseItem) textBoxItem).Size.Height.ToString());
          // A TextBoxItem is always saved as single-line.
          writer.WriteAttributeString("multiline", "false");
          WriteCommandAttributes(writer, (IComponent) textBoxItem);
        }
      }
      else
      {
        TextBoxX control;
        // Any other component type writes nothing.
        if ((control = component as TextBoxX) == null)
          return;
        using (new XmlWriteElement(writer, "textBox"))
        {
          writer.WriteAttributeString("id", control.Name);
          writer.WriteAttributeString("width", control.Size.Width.ToString());
          writer.WriteAttributeString("height", control.Size.Height.ToString());
          writer.WriteAttributeString("multiline", ((TextBoxBase) control).Multiline ? "true" : "false");
          WriteCommandAttributes(writer, (IComponent) control);
        }
      }
    }
  }
}
