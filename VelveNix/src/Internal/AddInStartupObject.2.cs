/*
 * Records the host application hooks that ArcGIS passes in at start-up and lets other add-in code
 * look a hook up by type. The first instance to initialize becomes the shared static manager and
 * owns the hook list. Later instances only add their hook to that list.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using ESRI.ArcGIS.Desktop.AddIns;

namespace VelveNix.Internal
{
  /// <summary>
  /// Central point in the add-in's lifecycle. Manages start-up and shut-down.
  /// </summary>
  [StartupObject()]
  [DebuggerNonUserCode]
  public sealed class AddInStartupObject : AddInEntryPoint
  {
    /// <summary>
    /// Shared instance whose hook list GetHook searches. It is null before the first Initialize and
    /// after Shutdown.
    /// </summary>
    private static AddInStartupObject _sAddInHostManager = null;
    private List<object> m_addinHooks = null;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public AddInStartupObject()
    {
    }

    /// <summary>
    /// Called by ArcGIS on AddInStartupObject startup.
    /// Initialization routine, adds the hook to the internal list. 
    /// </summary>
    /// <param name="hook">The ArcGIS host application hook.</param>
    /// <returns>true if succeeded</returns>
    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override bool Initialize(object hook)
    {
      // True only for the first instance. Later instances return false and keep no list of their
      // own.
      bool done = (_sAddInHostManager == null);
      if (done)
      {
        _sAddInHostManager = this;
        m_addinHooks = new List<object>();
        m_addinHooks.Add(hook);
        return done;
      }

      // Skips duplicates, so a hook passed twice is stored once.
      if (!_sAddInHostManager.m_addinHooks.Contains(hook))
        _sAddInHostManager.m_addinHooks.Add(hook);

      return done;
    }

    /// <summary>
    /// ArcGIS calls this before terminating this AddInStartupObject.
    /// Shutdown routine for this add-in.
    /// </summary>
    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void Shutdown()
    {
      _sAddInHostManager = null;
      m_addinHooks = null;
    }

    /// <summary>
    /// Retrieves the ArcGIS host object for this add-in.
    /// </summary>
    /// <typeparam name="T">Type of the host.</typeparam>
    /// <returns>A ArcGIS host application.</returns>
    /// <remarks>All hosts are of type <see cref="System.Object"/> and thus must be cast to the appropriate type.</remarks>
    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static T GetHook<T>() where T : class
    {
      // Returns the first hook of type T in the order the hooks were added, so if two hooks match,
      // the earlier one wins. Returns null when nothing matches or no manager exists.
      if (_sAddInHostManager != null)
        foreach (var host in _sAddInHostManager.m_addinHooks)
        {
          if (host is T)
            return host as T;
        }

      return null;
    }
    
    /// <summary>
    /// Returns the shared manager, or null before startup and after Shutdown.
    /// </summary>
    public static AddInStartupObject GetThis()
    {
        return _sAddInHostManager;
    }
  }
}
