/*
 * The extender of a node, a link or a chart, tied to the object that owns it. The owner is set
 * with SetSourceObject after construction, loading or cloning and untied with ClearSourceObject.
 * Only the extender is written to XML; the owner it points at is not.
 */
using System;
using System.Xml.Serialization;

namespace EvriNor.Extender
{
    [Serializable]
    public class ClassExtender
    {
        [XmlIgnore]
        public object SourceObject { get; private set; }

        public ClassExtender()
        {
            SourceObject = null;
        }

        public void SetSourceObject(object sourceObject)
        {
            SourceObject = sourceObject;
        }

        public void ClearSourceObject()
        {
            SourceObject = null;
        }
    }
}
