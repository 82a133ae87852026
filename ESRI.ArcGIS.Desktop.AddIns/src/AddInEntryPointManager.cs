/*
 * Finds, initializes and shuts down the startup object of each add-in assembly, and holds the
 * shared stack from which the Add-In base classes take their hook. LoadEntryPoint records an
 * assembly by its location before scanning it, so each assembly is scanned once until Cleanup
 * runs. Later loads of the same assembly either re-initialize the cached entry point with the new
 * hook or return false. Cleanup shuts the cached entry points down and drops both static stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    internal class AddInEntryPointManager
    {
        #region Private members:
        /// <summary>
        /// Internal visited assembly records
        /// </summary>
        private static Dictionary<string, AddInEntryPoint> _sVisitedAssembly;
       
        /// <summary>
        /// Internal add-in hook stack
        /// </summary>
        private static Stack _sAddInHookStack;
        #endregion

        #region Internal:
        /// <summary>
        /// Returns true when an entry point accepted the hook. Example: on the first call for an
        /// assembly with one [StartupObject] AddInEntryPoint subclass whose Initialize returns
        /// true, that instance is cached and true is returned. A second call with another hook
        /// calls Initialize on it again, ignores its result and returns true.
        /// </summary>
        public static bool LoadEntryPoint(Assembly assem, object hook)
        {
            try
            {
                if (_sVisitedAssembly == null)
                    _sVisitedAssembly = new Dictionary<string, AddInEntryPoint>();
                else if (_sVisitedAssembly.ContainsKey(assem.Location))
                {
                    AddInEntryPoint entryPoint = _sVisitedAssembly[assem.Location];
                    // A null record means an earlier scan found no entry point that accepted the
                    // hook, or threw, so the assembly is not scanned again.
                    if (entryPoint == null)
                        return false;
                    else
                    {                        
                        entryPoint.Initialize(hook);
                        return true;
                    }                    
                }
                // The null record is written before the scan so that an empty or failed scan is
                // still remembered.
                _sVisitedAssembly.Add(assem.Location, null);

                System.Type[] types;
                try
                {
                    types = assem.GetTypes();
                }
                catch (ReflectionTypeLoadException typeEx)
                {
                    // Types holds null in place of each type that failed to load, hence the null
                    // test below.
                    types = typeEx.Types;
                }
                foreach (System.Type t in types)
                {
                    if (t != null && 
                        t.IsDefined(typeof(StartupObjectAttribute), false) && 
                        t.IsSubclassOf(typeof(AddInEntryPoint)))
                    {
                        object addInEntryPointObj = Activator.CreateInstance(t);
                        AddInEntryPoint addInEntryPoint = (AddInEntryPoint)addInEntryPointObj;
                        // A type whose Initialize returns false is dropped and the search goes on;
                        // only the first instance that accepts is cached.
                        if (addInEntryPoint.Initialize(hook))
                        {
                            _sVisitedAssembly[assem.Location] = addInEntryPoint;
                            return true;
                        }
                    }
                }
                
                return false;
            }
            catch (Exception)
            {
                // Any exception, including one from a constructor or from Initialize, reports
                // false; the null record written above stays.
                return false;
            }
        }

        public static void Cleanup()
        {
            if (_sVisitedAssembly != null)
            {
                // Null records mark assemblies without an accepting entry point, so they are
                // skipped.
                foreach (AddInEntryPoint addInEntryPoint in _sVisitedAssembly.Values)
                    if (addInEntryPoint != null)
                        addInEntryPoint.Shutdown();
                _sVisitedAssembly.Clear();
                _sVisitedAssembly = null;
            }
            if (_sAddInHookStack != null)
            {
                _sAddInHookStack.Clear();
                _sAddInHookStack = null;
            }
        }
        #endregion

        #region Properties:
        /// <summary>
        /// Internal add-in hook stack
        /// </summary>
        public static Stack AddInHookStack
        {
            get
            {
                // Created lazily; the Button, ComboBox, DockableWindow, Extension, MultiItem and
                // Tool constructors Peek at its top to pick up their hook.
                if (_sAddInHookStack == null)
                    _sAddInHookStack = new Stack();
                return _sAddInHookStack;
            }
        }
        #endregion
    }
}
