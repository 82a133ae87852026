// Stand-in for the host's object library: the editor's undo and redo events (ESRI.ArcGIS.Editor IEditEvents_Event
// OnUndo / OnRedo), to which an editor extension attaches. The host stand-in has no undo command, so they are not raised.
namespace ESRI.ArcGIS.Editor
{
    public delegate void IEditEvents_OnUndoEventHandler();
    public delegate void IEditEvents_OnRedoEventHandler();

    public partial interface IEditEvents_Event
    {
        event IEditEvents_OnUndoEventHandler OnUndo;
        event IEditEvents_OnRedoEventHandler OnRedo;
    }

    public partial class EditorClass
    {
        public event IEditEvents_OnUndoEventHandler OnUndo;
        public event IEditEvents_OnRedoEventHandler OnRedo;
    }
}
