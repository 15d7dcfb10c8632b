/*
 * Keeps a list of user tooltips keyed by a class name and a variable name, and reads and writes
 * the whole set as one XML file through XmlSerializer. Lookup goes through GetTooltip, which does
 * an exact string match on both keys; GetTooltipText wraps it and returns an empty string when
 * nothing matches. Sort orders the list by class name and then by variable name, and Clone copies
 * every tooltip.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.Tools
{
    [Serializable]
    public class UserTooltipData : ICloneable
    {
        #region New Members

        [Browsable(false)]
        public List<UserTooltip> UserTooltips { get; set; }

        public UserTooltipData()
        {
            UserTooltips = new List<UserTooltip>();
        }

        public virtual object Clone()
        {
            UserTooltipData cloneData = MemberwiseClone() as UserTooltipData;
            // The memberwise copy still points at this list, so it is replaced before the tooltips
            // are copied in.
            cloneData.UserTooltips = new List<UserTooltip>();
            // Each tooltip holds only strings, so cloning each one gives a list that can be edited
            // apart from the source.
            UserTooltips.ForEach(s => cloneData.UserTooltips.Add(s.Clone() as UserTooltip));
            return cloneData;
        }

        public static UserTooltipData Load(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(UserTooltipData));
            // The using block closes the file even when Deserialize throws on malformed XML.
            using (StreamReader stream = new StreamReader(filename))
            {
                UserTooltipData data = serializer.Deserialize(stream) as UserTooltipData;
                return data;
            }
        }

        public static void Save(UserTooltipData data, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(UserTooltipData));

            // This StreamWriter constructor creates the file or overwrites an existing one
            // completely.
            using (StreamWriter stream = new StreamWriter(filename))
            {
                serializer.Serialize(stream, data);
            }
        }

        public UserTooltip GetTooltip(string className, string variableName)
        {
            // Both keys must match under case-sensitive String.Compare. Find returns the first
            // match in list order, so with duplicate keys the earlier entry wins; with no match it
            // returns null.
            return UserTooltips.Find(s => String.Compare(s.ClassName, className) == 0 && String.Compare(s.VariableName, variableName) == 0);
        }

        public string GetTooltipText(string className, string variableName)
        {
            UserTooltip tooltip = GetTooltip(className, variableName);
            if (tooltip == null)
                return String.Empty;
            return tooltip.Text;
        }

        public void Sort()
        {
            // Compares by class name first and by variable name only when the class names tie; for
            // example ("A.B","x") sorts before ("A.B","y") and before ("A.C","a").
            UserTooltips.Sort((tooltip1, tooltip2) =>
            {
                int n = String.Compare(tooltip1.ClassName, tooltip2.ClassName);
                if (n == 0)
                    return String.Compare(tooltip1.VariableName, tooltip2.VariableName);
                return n;
            });
        }

        #region SubClasses

        /// <summary>
        /// class used to store the tooltip information
        /// </summary>
        [Serializable]
        public class UserTooltip : ICloneable
        {
            [XmlIgnore]
            [DisplayName("Class Name")]
            public string DisplayClassName
            {
                get
                {
                    // Strips any namespace-like prefix: "Game.Items.Sword" gives "Sword". A name
                    // with no dot (n is -1) or with a trailing dot such as "Game." is returned
                    // whole, so the result is never empty unless ClassName is.
                    int n = ClassName.LastIndexOf('.');
                    if (n >= 0 && n < (ClassName.Length - 1))
                        return ClassName.Substring(n + 1);
                    return ClassName;
                }
            }

            [Browsable(false)]
            public string ClassName { get; set; }
            [DisplayName("Variable Name")]
            public string VariableName { get; set; }
            [DisplayName("Tooltip Text")]
            public string Text { get; set; }

            /// <summary>
            /// A parameterless constructor is needed by XmlSerializer; it starts all three strings
            /// empty rather than null.
            /// </summary>
            public UserTooltip()
            {
                ClassName = String.Empty;
                VariableName = String.Empty;
                Text = String.Empty;
            }

            public UserTooltip(string className, string variableName, string text)
            {
                ClassName = className;
                VariableName = variableName;
                Text = text;
            }

            /// <summary>
            /// A memberwise copy is enough because every field is an immutable string.
            /// </summary>
            public virtual object Clone()
            {
                return MemberwiseClone();
            }

            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        #endregion
    }
}
