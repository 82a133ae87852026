using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// This class specifies the Com-Customization element node that it binds to
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    internal class CcwAttribute : Attribute
    {
        /// <summary>
        /// Name of the Com-Customization element node that will wrap this type
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodeName">Name of the Com-Customization element node that will wrap this type</param>
        public CcwAttribute(string nodeName)
        {
            TypeName = nodeName;
        }
    }

    /// <summary>
    /// This class is used to retrieve types that are bound to "Com-Customization" nodes
    /// </summary>
    internal static class AddInMetadata
    {
        #region Private Members
        /// <summary>
        /// This dictionary is used as a cache to speed up type lookup that specific for Com-Customization nodes
        /// </summary>
        private static Dictionary<string, Type> _sCcwTypes;

        /// <summary>
        /// This dictionary is used as a cache to speed up type lookup that specific for Com-Customization nodes
        /// </summary>
        private static Dictionary<string, Type> _sRcwTypes;
        #endregion

        #region Public Methods
        /// <summary>
        /// This method is used to retrieve the Add-In type that is intended to be in the context of a Com-Customization node
        /// </summary>
        /// <param name="xmlnode">The name of the Com-Customization node</param>
        /// <returns>Returns the Add-In type that is bound to the specific Com-Customization node</returns>
        public static Type GetCcw(string xmlnode)
        {
            if (_sCcwTypes == null)
                _sCcwTypes = new Dictionary<string, Type>();
            else if (_sCcwTypes.ContainsKey(xmlnode))
            {
                return _sCcwTypes[xmlnode];
            }
            Type typeCCW = typeof(ICCWSupport);
            Type typeAtt = typeof(CcwAttribute);
            Assembly token = Assembly.GetExecutingAssembly();
            IEnumerable<Type> query = from t in token.GetTypes() where
                                          t.IsDefined(typeAtt, false) &&
                                          typeCCW.IsAssignableFrom(t)
                                      select t;
            foreach (Type t in query)
            {

                var atts = t.GetCustomAttributes(typeAtt, false);
                var attx = from a in atts where ((CcwAttribute)a).TypeName == xmlnode select a;
                if (attx.FirstOrDefault() != null)
                {
                    _sCcwTypes.Add(xmlnode, t);
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// This method is used to retrieve the Add-In type that is intended to be represent Com-Customization node from managed code
        /// </summary>
        /// <param name="xmlnode">the name of the Com-Customization node</param>
        /// <returns>the Add-In type that is bound to the specific Com-Customization node</returns>
        public static Type GetRcw(string xmlnode)
        {
            if (_sRcwTypes == null)
                _sRcwTypes = new Dictionary<string, Type>();
            else if (_sRcwTypes.ContainsKey(xmlnode))
            {
                return _sRcwTypes[xmlnode];
            }
            Type typeAtt = typeof(RcwAttribute);
            Assembly token = Assembly.GetExecutingAssembly();
            IEnumerable<Type> query = from t in token.GetExportedTypes() where t.IsDefined(typeAtt, false) select t;
            foreach (Type t in query)
            {
                var atts = t.GetCustomAttributes(typeAtt, false);
                var attx = from a in atts where ((RcwAttribute)a).TypeName == xmlnode select a;
                if (attx.FirstOrDefault() != null)
                {
                    _sRcwTypes.Add(xmlnode, t);
                    return t;
                }
            }
            return null;
        }
        /// <summary>
        /// Clean up the null referenced ArcGIS for Desktop Addin types in our type dictionaries.
        /// </summary>
        public static void Cleanup()
        {
            if (_sCcwTypes != null)
                _sCcwTypes.Clear();
            if (_sRcwTypes != null)
                _sRcwTypes.Clear();
            _sRcwTypes = null; _sCcwTypes = null;
        }
        #endregion
    }
}
