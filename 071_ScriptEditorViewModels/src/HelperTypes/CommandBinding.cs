/*
 * Holds one key-chord-to-command mapping and converts lists of them to and from XML with
 * XmlSerializer. BindingManager feeds its text through Deserialize, and SerializeObject writes the
 * same ArrayOfCommandBinding shape to a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using System.Xml.Serialization;

namespace ScriptEditorViewModels.HelperTypes
{
    [Serializable]
    public class CommandBinding : ScriptEditorContracts.ViewModels.ICommandBinding
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances before it sets
        /// their properties.
        /// </summary>
        public CommandBinding()
        {
            
        }

        public CommandBinding(string commandName, Key key, ModifierKeys modifierKeys)
        {
            CommandName = commandName;
            Key = key;
            ModifierKeys = modifierKeys;
        }

        [XmlElement]
        public string CommandName { get; set; }
        [XmlElement]
        public Key Key { get; set; }
        [XmlElement]
        public ModifierKeys ModifierKeys { get; set; }
        [XmlElement]
        public string Type { get; set; }

        /// <summary>
        /// Returns a new list. A null serializer result gives an empty list, while malformed text
        /// throws InvalidOperationException.
        /// </summary>
        public static List<CommandBinding> Deserialize(string text)
        {
            var menuList = new List<CommandBinding>();

            var serializer = new XmlSerializer(typeof(List<CommandBinding>));
            using (TextReader reader = new StringReader(text))
            {
                var menuList1 = (List<CommandBinding>)serializer.Deserialize(reader);
                menuList.Clear();
                if (menuList1 != null)
                    menuList.AddRange(menuList1);
            }
            return menuList;
        }

        public static void SerializeObject(List<CommandBinding> list, string fileName)
        {
            var serializer = new XmlSerializer(typeof(List<CommandBinding>));
            // File.Create replaces any existing file at fileName.
            using (FileStream writer = File.Create(fileName))
            {
                serializer.Serialize(writer, list);
            }
        }
    }
}
