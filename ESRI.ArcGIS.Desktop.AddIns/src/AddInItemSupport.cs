using System;
using System.Reflection;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// What the host gives one manifest item to create its add-in object
    /// </summary>
    internal class AddInItemSupport : IAddInSupport
    {
        private readonly Assembly _assembly;
        private readonly ICCWSupport _ccw;

        public AddInItemSupport(Assembly assembly, IAddInRecordHelper record, object hook, ICCWSupport ccw)
        {
            _assembly = assembly;
            XmlRecord = record;
            FactoryHook = hook;
            _ccw = ccw;
        }

        public IAddInRecordHelper XmlRecord { get; private set; }

        public object FactoryHook { get; private set; }

        /// <summary>
        /// Creates the item's class (of type T) with the given hook on the add-in hook stack
        /// </summary>
        public void LoadRCW<T>(object hook)
        {
            AddInEntryPointManager.LoadEntryPoint(_assembly, FactoryHook);
            Type type = _assembly.GetType(XmlRecord.ReadString("class", null), true);
            if (!typeof(T).IsAssignableFrom(type))
                throw new InvalidCastException(type.FullName + " is not a " + typeof(T).FullName);
            object rcw;
            AddInEntryPointManager.AddInHookStack.Push(hook);
            try
            {
                rcw = Activator.CreateInstance(type, true);
            }
            finally
            {
                AddInEntryPointManager.AddInHookStack.Pop();
            }
            _ccw.OnRCWCreated(rcw);
        }
    }
}
