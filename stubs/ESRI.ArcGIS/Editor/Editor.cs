// Stand-in for the host's object library: ESRI.ArcGIS.Editor editor extension ("ESRI Object Editor"). It edits one
// workspace at a time and raises the edit events for the features stored or deleted in it, for stopping and for a new
// current task.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
    public partial interface IEditTask
    {
        string Name { get; }
    }

    public partial interface IEditor
    {
        IEditTask CurrentTask { get; set; }
        IWorkspace EditWorkspace { get; }
        void StartEditing(IWorkspace workspace);
        void StopEditing(bool saveChanges);
    }

    public delegate void IEditEvents_OnCreateFeatureEventHandler(IObject obj);
    public delegate void IEditEvents_OnChangeFeatureEventHandler(IObject obj);
    public delegate void IEditEvents_OnDeleteFeatureEventHandler(IObject obj);
    public delegate void IEditEvents_OnStopEditingEventHandler(bool save);
    public delegate void IEditEvents_OnCurrentTaskChangedEventHandler();

    public partial interface IEditEvents_Event
    {
        event IEditEvents_OnCreateFeatureEventHandler OnCreateFeature;
        event IEditEvents_OnChangeFeatureEventHandler OnChangeFeature;
        event IEditEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
        event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        event IEditEvents_OnCurrentTaskChangedEventHandler OnCurrentTaskChanged;
    }

    public partial interface IEditEvents2_Event { }
    public partial interface IEditEvents3_Event { }
    public partial interface IEditEvents4_Event { }

    /// <summary>An edit task known by its name.</summary>
    public partial class EditTaskClass : IEditTask
    {
        public EditTaskClass(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public partial class EditorClass : IEditor, IExtension, IEditEvents_Event, IEditEvents2_Event, IEditEvents3_Event, IEditEvents4_Event
    {
        private IEditTask _task;

        public event IEditEvents_OnCreateFeatureEventHandler OnCreateFeature;
        public event IEditEvents_OnChangeFeatureEventHandler OnChangeFeature;
        public event IEditEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
        public event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        public event IEditEvents_OnCurrentTaskChangedEventHandler OnCurrentTaskChanged;

        public string Name { get { return "ESRI Object Editor"; } }
        public IWorkspace EditWorkspace { get; private set; }

        public IEditTask CurrentTask
        {
            get { return _task; }
            set
            {
                _task = value;
                if (OnCurrentTaskChanged != null)
                    OnCurrentTaskChanged();
            }
        }

        public void StartEditing(IWorkspace workspace)
        {
            if (EditWorkspace != null)
                throw new InvalidOperationException("The editor is already editing.");
            ((IWorkspaceEdit)workspace).StartEditing(true);
            ((MemoryWorkspace)workspace).Edited += Edited;
            EditWorkspace = workspace;
        }

        public void StopEditing(bool saveChanges)
        {
            if (EditWorkspace == null)
                return;
            ((IWorkspaceEdit)EditWorkspace).StopEditing(saveChanges);
            ((MemoryWorkspace)EditWorkspace).Edited -= Edited;
            EditWorkspace = null;
            if (OnStopEditing != null)
                OnStopEditing(saveChanges);
        }

        private void Edited(IObject row, bool created, bool deleted)
        {
            Delegate handler = row == null ? null : created ? (Delegate)OnCreateFeature : deleted ? (Delegate)OnDeleteFeature : OnChangeFeature;
            if (handler != null)
                handler.DynamicInvoke(row);
        }
    }
}
