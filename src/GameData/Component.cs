/*
 * A component instance: a FormatReference Guid plus a list of Property values. GetProperty picks a
 * property by the Guid in that property's own FormatReference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvriNor.GameData
{
    [Serializable]
    public class Component
    {
        [Browsable(false)]
        public Guid FormatReference { get; set; }
        [Browsable(false)]
        public List<Property> Properties { get; set; }


        public Component()
        {
            Properties = new List<Property>();
        }


        public Property GetProperty(Guid propertyID)
        {
            return Properties.Find(delegate(Property s)
            {
                // The first match wins; null comes back when no property carries that Guid.
                return s.FormatReference == propertyID;
            });
        }
    }
}
