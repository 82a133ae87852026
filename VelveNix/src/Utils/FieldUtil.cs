/*
 * Describes platform attribute fields and wraps a workspace edit session around attribute writes.
 * FieldEditControl records whether the workspace was already editing and switches to the requested
 * state. Dispose stops the session and saves it. BacktoLastEdit reopens a session that was open
 * before construction.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using OmapCLI;

namespace VelveNix.Utils
{
    /// <summary>
    /// Field definition made of name, field type and length; the length is 0 when not given.
    /// </summary>
    struct OmapFilds
    {
        public string strName;
        public esriFieldType eType;
        public Int32 FieldLen;
        public OmapFilds(string str, esriFieldType type, Int32 len = 0)
        {
            strName = str;
            eType = type;
            FieldLen = len;
        }
    }
    class FieldEditControl
    {
        private IWorkspaceEdit workspaceEdit; //工作空间编辑器
        public bool bLastEditModel; //上一次编辑状态
        private Boolean IsBeingEdited; //是否在编辑状态
        public FieldEditControl(IFeatureLayer pFeatureLayer, bool bEditModel = true)
        {

            IFeatureClass featureClass = pFeatureLayer.FeatureClass;
            IDataset dataset = (IDataset)featureClass;
            IWorkspace workspace = dataset.Workspace;
            workspaceEdit = (IWorkspaceEdit)workspace;
            IsBeingEdited = workspaceEdit.IsBeingEdited();
            bLastEditModel = IsBeingEdited;
            // Only a change of state triggers work. Asking for editing while already editing
            // reuses the open session. Asking for no editing stops the open session and saves its
            // edits.
            if (IsBeingEdited != bEditModel)
            {
                if (bEditModel == true)
                {

                    workspaceEdit.StartEditing(true);
                    workspaceEdit.StartEditOperation();
                }
                else
                {
                    workspaceEdit.StopEditOperation();
                    workspaceEdit.StopEditing(true);

                }
                IsBeingEdited = workspaceEdit.IsBeingEdited();
            }

        }

        public void Dispose()
        {
            // IsBeingEdited holds the state after construction, so a session that was already open
            // before is also stopped and saved here.
            if (IsBeingEdited)
            {
                try
                {
                    workspaceEdit.StopEditOperation();
                    workspaceEdit.StopEditing(true);
                }
                catch (Exception e)
                {
                    // If saving fails, the session is stopped with its edits discarded and the
                    // error is logged at level 2.
                    string strErr = "StopEditOperation Err:" + e.ToString();
                    MapUtil.LogMessage(strErr, 2);
                    try
                    {
                        workspaceEdit.StopEditOperation();
                    }
                    catch (Exception)
                    {
                    }
                    workspaceEdit.StopEditing(false);
                }
            }
        }

        public void BacktoLastEdit()
        {
            // Reopens editing only when it was on before construction and is off now.
            if (IsBeingEdited == false && bLastEditModel == true)
            {
                workspaceEdit.StartEditing(true);
                workspaceEdit.StartEditOperation();
            }
            IsBeingEdited = workspaceEdit.IsBeingEdited();
        }

    }
}
