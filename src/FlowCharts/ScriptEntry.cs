/*
 * Stores display and reflection data for a static method that conversations can call: a display
 * name, a path, the MethodInfo and a list of parameter descriptions. FullName builds a signature
 * string from the return type, the method name and the described parameter types.
 * CreateParameterList gives starting argument text for every real method parameter, using the
 * described defaults where they exist and filling in by type where they don't.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

namespace EvriNor.FlowCharts
{
    /// <summary>
    /// Class for holding reflection information about a static function that can be used in conversations
    /// </summary>
    [Serializable]
    public class ScriptEntry
    {
        #region Data

        /// <summary>
        /// Every setter is private, so a Parameter can't change after construction. Clone still
        /// shares the DefaultValue and Browser objects by reference.
        /// </summary>
        [Serializable]
        public class Parameter : ICloneable
        {
            public Parameter()
            {
                DisplayName = String.Empty;
                Description = String.Empty;
                Type = null;
                DefaultValue = null;
                Browser = null;
            }

            public Parameter(string displayName, string description, Type type, object defaultValue, object browser)
            {
                DisplayName = displayName;
                Description = description;
                Type = type;
                DefaultValue = defaultValue;
                Browser = browser;
            }

            public object Clone()
            {
                return MemberwiseClone();
            }

            public string DisplayName { get; private set; }
            public string Description { get; private set; }
            public Type Type { get; private set; }
            public object DefaultValue { get; private set; }
            public object Browser { get; private set; }
        }

        public ScriptEntry()
        {
            DisplayName = String.Empty;
            Path = String.Empty;
            Parameters = new List<Parameter>();
            Method = null;
        }

        public ScriptEntry(string displayName, string path, List<Parameter> parameters, MethodInfo method)
        {
            DisplayName = displayName;
            Path = path;
            // Copies the list so that later changes to the caller's list don't reach this entry;
            // the Parameter objects inside are shared, and a null list throws
            // ArgumentNullException.
            Parameters = new List<Parameter>(parameters);
            Method = method;
        }

        public string DisplayName { get; private set; }
        public string Path { get; private set; }
        public List<Parameter> Parameters { get; private set; }
        public MethodInfo Method { get; private set; }

        /// <summary>
        /// Method must not be null. For a method IsAlive that returns Boolean, with described
        /// parameter types Int32 and String, the result is "Boolean IsAlive(Int32, String)". The
        /// types come from Parameters, not from Method's own parameters.
        /// </summary>
        public string FullName
        {
            get
            {
                StringBuilder builder = new StringBuilder(Method.ReturnType.Name);
                builder.Append(String.Format(" {0}(", Method.Name));
                for (int i = 0; i < Parameters.Count; i++)
                {
                    if (i != 0)
                        builder.Append(", ");
                    builder.Append(Parameters[i].Type.Name);
                }
                builder.Append(")");
                return builder.ToString();
            }
        }

        #endregion

        public List<string> CreateParameterList()
        {
            List<string> parameterList = new List<string>();
            // The method's real parameters set the length of the result, so every argument gets a
            // value even when fewer are described.
            ParameterInfo[] infos = Method.GetParameters();
            for (int i = 0; i < infos.Length; i++)
            {
                // A description at the same index wins; a null default gives an empty string
                // rather than "null".
                if (Parameters.Count > i)
                {
                    string defaultValue = String.Empty;
                    if (Parameters[i].DefaultValue != null)
                        defaultValue = Parameters[i].DefaultValue.ToString();
                    parameterList.Add(defaultValue);
                    continue;
                }
                Type type = infos[i].ParameterType;
                // Enum.GetNames lists names in order of their underlying values, so the enum value
                // with the lowest underlying value is used first. An empty enum gives an empty
                // string.
                if (type.IsEnum)
                {
                    string[] names = Enum.GetNames(type);
                    if (names.Length > 0)
                        parameterList.Add(names[0]);
                    else
                        parameterList.Add(String.Empty);
                }
                else if (type.IsValueType)
                    parameterList.Add("0");
                else
                    parameterList.Add("Empty");
            }
            return parameterList;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
