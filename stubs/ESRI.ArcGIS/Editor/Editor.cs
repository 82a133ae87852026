// Stand-in for the host's object library: ESRI.ArcGIS.Editor editor extension ("ESRI Object Editor"). It raises the
// event for a new current task; nothing starts an edit session through it, so the other edit events are never raised.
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
    }
}
