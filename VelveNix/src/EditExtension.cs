using System.Windows.Forms;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Desktop.AddIns;

namespace VelveNix
{
    /// <summary>
    /// An interface for working with ArcMap's edit events 
    /// Provides access to the edit events in an object oriented way using member functions 
    /// </summary> 
    public class EditExtension : Extension
    {
        public EditExtension()
        {
            Utils.DlgWindowsCmd.initTimer();            
        }

        protected override void OnStartup()
        {
            Events.OnRedo += Events_OnRedo;
            Events.OnUndo += Events_OnUndo;
            Events.OnDeleteFeature += Events_OnDeleteFeature;
            Events.OnChangeFeature += Events_OnChangeFeature;
            Events.OnCreateFeature += Events_OnCreateFeature;
            Events.OnStopEditing += OnStopEditing;
            onCurrentTaskChangedHandler = new IEditEvents_OnCurrentTaskChangedEventHandler(Editor_OnCurrentTaskChanged);
            Events.OnCurrentTaskChanged += onCurrentTaskChangedHandler;
        }

        private IEditEvents_Event Events
        {
            get { return ArcMap.Editor as IEditEvents_Event; }
        }

        private IEditEvents2_Event Events2
        {
            get { return ArcMap.Editor as IEditEvents2_Event; }
        }

        private IEditEvents3_Event Events3
        {
            get { return ArcMap.Editor as IEditEvents3_Event; }
        }
        private IEditEvents4_Event Events4
        {
            get { return ArcMap.Editor as IEditEvents4_Event; }
        }
        
        static IEditEvents_OnCurrentTaskChangedEventHandler onCurrentTaskChangedHandler;
        
        private void Events_OnRedo()
        {
        }

        private void Events_OnUndo()
        {
        }

        private void Events_OnDeleteFeature(IObject obj)
        {
        }

        private void Events_OnChangeFeature(IObject obj)
        {
        }

        private void Events_OnCreateFeature(IObject obj)
        {
        }

        private void OnBeforeStopEditing(bool save)
        {
        }


        static void Editor_OnCurrentTaskChanged()
        {
            if (ArcMap.Editor.CurrentTask != null)
            {
                MessageBox.Show(ArcMap.Editor.CurrentTask.Name);
            }
        }


        private void OnStopEditing(bool save)
        {
            OnBeforeStopEditing(save);
        }
    }
}
