/*
 * Describes one component definition: a named and described entry with a Guid and a list of
 * FormatProperty definitions. The static Load and Save methods read or write it as XML with
 * XmlSerializer, one whole file at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;

namespace EvriNor.GameData
{
    [Serializable]
    public class FormatComponent
    {
        //============================================
        // Properties
        //============================================
        // I expect the following properties to be used for generating code.

        [Identifier, Description("The string to use for generating the name of the component class in code files."), DisplayName("Component Name"), SortedProperty(10)]
        public String ComponentName { get; set; }
        [DisplayName("Display Name"), Description("The text displayed to the user in tools."), SortedProperty(20)]
        public String DisplayName { get; set; }
        [Description("The tooltip shown to the user describing how the component is used."), SortedProperty(30)]
        public String Description { get; set; }
        /// <summary>
        /// Read-only in the grid and never assigned in the constructor, so it stays Guid.Empty
        /// until code sets it.
        /// </summary>
        [ReadOnly(true), Description("The unique ID for this component."), SortedProperty(40)]
        public Guid ID { get; set; }


        /// <summary>
        /// The constructor creates this list empty, so callers can add to it without a null check.
        /// It is hidden from the grid but serialized with the component.
        /// </summary>
        [Browsable(false)]
        public List<FormatProperty> Properties { get; set; }


        //============================================
        // Constructors
        //============================================
        public FormatComponent()
        {
            Properties = new List<FormatProperty>();
        }


        public override string ToString()
        {
            // Tools list the component by DisplayName, which is null until set because the
            // constructor leaves it unassigned.
            return DisplayName;
        }


        public static FormatComponent Load(String filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(FormatComponent));

            using (StreamReader reader = new StreamReader(filename))
            {
                FormatComponent component = (FormatComponent)ser.Deserialize(reader);

                return component;
            }
        }


        public static void Save(FormatComponent data, String filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(FormatComponent));

            using (StreamWriter writer = new StreamWriter(filename))
            {
                ser.Serialize(writer, data);
            }
        }
    }
}
