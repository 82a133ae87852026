/*
 * Switches the feature layer's workspace into or out of an edit session and edit operation on
 * construction, and records whether editing was active beforehand. Dispose saves and closes an
 * open session, and BacktoLastEdit reopens editing when it had been on before.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;

namespace VelveNix.Utils
{
    class FieldEditControl
    {
        bool IsBeingEdited = false;
        public bool bLastEditModel = true;
        private IWorkspaceEdit workspaceEdit;
        public FieldEditControl(IFeatureLayer pFeatureLayer, bool bEditModel = true)
        {
            IWorkspace pWorkspace = ((IDataset)pFeatureLayer.FeatureClass).Workspace;
            workspaceEdit = (IWorkspaceEdit)pWorkspace;
            IsBeingEdited = workspaceEdit.IsBeingEdited();
            // Holds the state from before any change, so BacktoLastEdit can tell whether to reopen
            // editing.
            bLastEditModel = IsBeingEdited;
            if (IsBeingEdited != bEditModel)
            {
                if (bEditModel)
                {
                    workspaceEdit.StartEditing(true);
                    workspaceEdit.StartEditOperation();
                }
                else
                {
                    workspaceEdit.StopEditOperation();
                    workspaceEdit.StopEditing(true);
                }
                // Re-read so that IsBeingEdited matches the workspace's real state, which Dispose
                // and BacktoLastEdit both depend on.
                IsBeingEdited = workspaceEdit.IsBeingEdited();
            }
        }
        public void Dispose()
        {
            if (IsBeingEdited)
            {
                // Lets the catch block retry StopEditOperation only when that call was the one
                // that failed, before discarding edits with StopEditing(false).
                bool operationStopped = false;
                try
                {
                    workspaceEdit.StopEditOperation();
                    operationStopped = true;
                    workspaceEdit.StopEditing(true);
                }
                catch (Exception e)
                {
                    if (!operationStopped)
                        workspaceEdit.StopEditOperation();
                    workspaceEdit.StopEditing(false);
                    MapUtil.LogMessage("StopEditOperation Err:" + e.ToString(), 2);
                }
            }
        }
        public void BacktoLastEdit()
        {
            // For example, constructing with bEditModel false on a workspace already being edited
            // closes the session, and this call then restarts it.
            if (!IsBeingEdited && bLastEditModel)
            {
                workspaceEdit.StartEditing(true);
                workspaceEdit.StartEditOperation();
            }
            IsBeingEdited = workspaceEdit.IsBeingEdited();
        }
    }
}
