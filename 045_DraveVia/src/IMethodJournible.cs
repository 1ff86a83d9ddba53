/*
 * Declares a task count and XML read and write hooks for journaled objects.
 */
using System;

namespace DraveVia
{
    internal interface IMultipleTasks
    {
        int NumberOfTasks
        {
            get;
        }
    }

    internal interface IJournible
    {
        void ReadXml(JournalXmlReader reader, Object returned);

        void WriteXml(System.Xml.XmlWriter writer, Journaler journaler);
    }
}
