/*
 * Bridges a COM object's IDataGraphTEvents connection point to .NET delegates.
 * IDataGraphTEvents_EventProvider wraps an object cast to IConnectionPointContainer and looks up
 * the connection point on the first subscription. Each add_ method creates a new
 * IDataGraphTEvents_SinkHelper holding one delegate, advises it on the connection point, and keeps
 * it in a list together with its cookie. The COM source then calls the sink's methods, which
 * forward to whichever delegate that sink holds. Removing the last sink or calling Dispose
 * releases the connection point, so a later add looks it up again, and all of these methods share
 * one lock on the provider instance.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.SystemUI;

#pragma warning disable 1591

namespace ESRI.ArcGIS.CartoUI
{
    #region EventSink Helper for interface IDataGraphTEvents

    /// <summary>
    /// Receives callbacks from the COM event source and forwards each one to its delegate field. A
    /// sink created by the provider has exactly one of the three delegates set, so the other two
    /// callbacks do nothing for that sink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IDataGraphTEvents_SinkHelper : IDataGraphTEvents
    {
        /// <summary>
        /// Each delegate field stays null unless the provider's matching add_ method assigned it,
        /// and a null field means the corresponding callback is ignored.
        /// </summary>
        public IDataGraphTEvents_DataGraphTChangedEventHandler m_DataGraphTChangedDelegate;
        public IDataGraphTEvents_DataGraphTDataSourceEventReceivedEventHandler m_DataGraphTDataSourceEventReceivedDelegate;
        public IDataGraphTEvents_DataGraphTLoadingStatusEventHandler m_DataGraphTLoadingStatusDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink. The provider passes it back to
        /// Unadvise to disconnect exactly this sink.
        /// </summary>
        public int m_dwCookie;

        #region IDataGraphTEvents Members
        public void DataGraphTChanged(IDataGraphT dataGraph, string message)
        {
            if (null != m_DataGraphTChangedDelegate)
            { m_DataGraphTChangedDelegate(dataGraph, message); }
        }

        /// <summary>
        /// flag is passed by reference, so a handler's change to it goes back to the COM caller.
        /// With no handler attached, flag is returned unchanged.
        /// </summary>
        public void DataGraphTDataSourceEventReceived(IDataGraphT dataGraph, int code, string message, ref bool flag)
        {
            if (null != m_DataGraphTDataSourceEventReceivedDelegate)
            { m_DataGraphTDataSourceEventReceivedDelegate(dataGraph, code, message, ref flag); }
        }

        public void DataGraphTLoadingStatus(IDataGraphT dataGraph, int code, string message, ref bool flag)
        {
            if (null != m_DataGraphTLoadingStatusDelegate)
            { m_DataGraphTLoadingStatusDelegate(dataGraph, code, message, ref flag); }
        }
        #endregion

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates sinks. All
        /// delegates start null and the cookie starts at 0 until Advise supplies one.
        /// </summary>
        internal IDataGraphTEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_DataGraphTChangedDelegate = null;
            m_DataGraphTDataSourceEventReceivedDelegate = null;
            m_DataGraphTLoadingStatusDelegate = null;
        }
    }

    #endregion

    #region Connection Point Container Helper for interface IDataGraphTEvents

    /// <summary>
    /// Implements add and remove for the three events on top of one connection point and a list of
    /// sink helpers. m_ConnectionPoint and m_aEventSinkHelpers are both null until the first add,
    /// and null again after the last remove or after Dispose.
    /// </summary>
    internal sealed class IDataGraphTEvents_EventProvider : IDataGraphTEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;

        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called lazily from every add_ method while m_ConnectionPoint is null. It fetches the
        /// connection point from the container and starts a fresh, empty sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // This fixed interface ID selects which outgoing interface's connection point
            // FindConnectionPoint returns.
            Guid IID_ConnectionPoint = new Guid("cd6d8d2c-5fd2-4962-ba04-bb383934efc8");
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_ConnectionPoint, out pConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        #region IDataGraphTEvents_Event Members
        public void add_DataGraphTChanged(IDataGraphTEvents_DataGraphTChangedEventHandler value)
        {
            // Locking on this instance serialises adds, removes and Dispose, so the lazy Init and
            // the list edits cannot interleave across threads.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();
                // Each subscription gets its own sink and its own Advise call, so adding the same
                // delegate twice registers it twice with the source.
                IDataGraphTEvents_SinkHelper pSink = new IDataGraphTEvents_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws, the sink is never added to the list and the finally block
                // still releases the lock.
                m_ConnectionPoint.Advise(pSink, out pdwCookie);
                pSink.m_dwCookie = pdwCookie;
                pSink.m_DataGraphTChangedDelegate = value;
                m_aEventSinkHelpers.Add(pSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        //---------------------------------------------------------------
        public void remove_DataGraphTChanged(IDataGraphTEvents_DataGraphTChangedEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // m_aEventSinkHelpers is null before the first add and after the last remove, in
                // which case removing does nothing.
                if (null != m_aEventSinkHelpers)
                {
                    int count = m_aEventSinkHelpers.Count;
                    // The loop stops at the first sink whose delegate equals value, so one remove
                    // undoes only one of several identical adds. A delegate that was never added
                    // leaves everything unchanged.
                    for (int i = 0; i < count; i++)
                    {
                        IDataGraphTEvents_SinkHelper pSinkHelper = (IDataGraphTEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != pSinkHelper.m_DataGraphTChangedDelegate && pSinkHelper.m_DataGraphTChangedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            // count is the list size before RemoveAt, so 1 means the list is now
                            // empty. For example, with one sink added and then removed, count is
                            // 1, the connection point is released and both fields go null, so the
                            // next add runs Init again.
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }

                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        //------------------------------------------------------------------
        public void add_DataGraphTDataSourceEventReceived(IDataGraphTEvents_DataGraphTDataSourceEventReceivedEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();
                IDataGraphTEvents_SinkHelper pSink = new IDataGraphTEvents_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(pSink, out pdwCookie);
                pSink.m_dwCookie = pdwCookie;
                pSink.m_DataGraphTDataSourceEventReceivedDelegate = value;
                m_aEventSinkHelpers.Add(pSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        //---------------------------------------------------------------
        public void remove_DataGraphTDataSourceEventReceived(IDataGraphTEvents_DataGraphTDataSourceEventReceivedEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IDataGraphTEvents_SinkHelper pSinkHelper = (IDataGraphTEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Same removal rule as for DataGraphTChanged, but matching on the
                        // data-source delegate field, so sinks added for other events are never
                        // removed here.
                        if (null != pSinkHelper.m_DataGraphTDataSourceEventReceivedDelegate && pSinkHelper.m_DataGraphTDataSourceEventReceivedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }

                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        //------------------------------------------------------------------
        public void add_DataGraphTLoadingStatus(IDataGraphTEvents_DataGraphTLoadingStatusEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();
                IDataGraphTEvents_SinkHelper pSink = new IDataGraphTEvents_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(pSink, out pdwCookie);
                pSink.m_dwCookie = pdwCookie;
                pSink.m_DataGraphTLoadingStatusDelegate = value;
                m_aEventSinkHelpers.Add(pSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        //---------------------------------------------------------------
        public void remove_DataGraphTLoadingStatus(IDataGraphTEvents_DataGraphTLoadingStatusEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IDataGraphTEvents_SinkHelper pSinkHelper = (IDataGraphTEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches only on the loading-status delegate field, so a delegate
                        // registered for another event is not affected by this remove.
                        if (null != pSinkHelper.m_DataGraphTLoadingStatusDelegate && pSinkHelper.m_DataGraphTLoadingStatusDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }

                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        #endregion

        /// <summary>
        /// Only stores the container, and no connection point is fetched until the first add. The
        /// cast throws InvalidCastException if pObject does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public IDataGraphTEvents_EventProvider(object pObject)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pObject;
        }

        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null connection point means no sinks are live, so Dispose then only suppresses
                // finalisation. Otherwise every remaining sink is unadvised by its cookie before
                // the connection point is released.
                if (null != m_ConnectionPoint)
                {
                    foreach (IDataGraphTEvents_SinkHelper pSinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Runs after the lock is released and tells the garbage collector not to run a
            // finalizer for this instance.
            GC.SuppressFinalize(this);
        }
    }

    #endregion
}
