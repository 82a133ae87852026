using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Valralia.Omap.ApiPackage.OmapObject;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace VelveNix.Utils
{
    public class DlgLayerSetting
        : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLayerSetting));
            this.m_tvLayers = new System.Windows.Forms.TreeView();
            this.m_Name = new System.Windows.Forms.Label();
            this.m_ckName = new System.Windows.Forms.CheckedListBox();
            this.m_Comment = new System.Windows.Forms.Label();
            this.m_ckComment = new System.Windows.Forms.CheckedListBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnNameSel = new System.Windows.Forms.Button();
            this.m_btnCommentSel = new System.Windows.Forms.Button();
            this.LayerList = new System.Windows.Forms.Label();
            this.ckSelectAllLayers = new System.Windows.Forms.CheckBox();
            this.checkBox_OmapId = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_tvLayers
            // 
            this.m_tvLayers.CheckBoxes = true;
            this.m_tvLayers.Location = new System.Drawing.Point(30, 35);
            this.m_tvLayers.Name = "m_tvLayers";
            this.m_tvLayers.Size = new System.Drawing.Size(288, 97);
            this.m_tvLayers.TabIndex = 0;
            this.m_tvLayers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_tvLayers_AfterSelect);
            this.m_tvLayers.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.m_tvLayers_NodeMouseClick);
            // 
            // m_Name
            // 
            this.m_Name.AutoSize = true;
            this.m_Name.Location = new System.Drawing.Point(25, 151);
            this.m_Name.Name = "m_Name";
            this.m_Name.Size = new System.Drawing.Size(53, 12);
            this.m_Name.TabIndex = 1;
            this.m_Name.Text = "名称列表";
            // 
            // m_ckName
            // 
            this.m_ckName.FormattingEnabled = true;
            this.m_ckName.Location = new System.Drawing.Point(30, 172);
            this.m_ckName.Name = "m_ckName";
            this.m_ckName.Size = new System.Drawing.Size(128, 164);
            this.m_ckName.TabIndex = 2;
            // 
            // m_Comment
            // 
            this.m_Comment.AutoSize = true;
            this.m_Comment.Location = new System.Drawing.Point(184, 151);
            this.m_Comment.Name = "m_Comment";
            this.m_Comment.Size = new System.Drawing.Size(53, 12);
            this.m_Comment.TabIndex = 3;
            this.m_Comment.Text = "备注列表";
            // 
            // m_ckComment
            // 
            this.m_ckComment.FormattingEnabled = true;
            this.m_ckComment.Location = new System.Drawing.Point(186, 172);
            this.m_ckComment.Name = "m_ckComment";
            this.m_ckComment.Size = new System.Drawing.Size(130, 164);
            this.m_ckComment.TabIndex = 4;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(65, 350);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(61, 27);
            this.m_btnOK.TabIndex = 5;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(228, 350);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(61, 27);
            this.m_btnCancel.TabIndex = 6;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnNameSel
            // 
            this.m_btnNameSel.Location = new System.Drawing.Point(97, 145);
            this.m_btnNameSel.Name = "m_btnNameSel";
            this.m_btnNameSel.Size = new System.Drawing.Size(61, 27);
            this.m_btnNameSel.TabIndex = 7;
            this.m_btnNameSel.Text = "反选";
            this.m_btnNameSel.UseVisualStyleBackColor = true;
            this.m_btnNameSel.Click += new System.EventHandler(this.m_btnNameSel_Click);
            // 
            // m_btnCommentSel
            // 
            this.m_btnCommentSel.Location = new System.Drawing.Point(256, 145);
            this.m_btnCommentSel.Name = "m_btnCommentSel";
            this.m_btnCommentSel.Size = new System.Drawing.Size(62, 27);
            this.m_btnCommentSel.TabIndex = 8;
            this.m_btnCommentSel.Text = "反选";
            this.m_btnCommentSel.UseVisualStyleBackColor = true;
            this.m_btnCommentSel.Click += new System.EventHandler(this.m_btnCommentSel_Click);
            // 
            // LayerList
            // 
            this.LayerList.AutoSize = true;
            this.LayerList.Location = new System.Drawing.Point(28, 9);
            this.LayerList.Name = "LayerList";
            this.LayerList.Size = new System.Drawing.Size(65, 12);
            this.LayerList.TabIndex = 9;
            this.LayerList.Text = "图层选择：";
            // 
            // ckSelectAllLayers
            // 
            this.ckSelectAllLayers.AutoSize = true;
            this.ckSelectAllLayers.Location = new System.Drawing.Point(126, 9);
            this.ckSelectAllLayers.Name = "ckSelectAllLayers";
            this.ckSelectAllLayers.Size = new System.Drawing.Size(72, 16);
            this.ckSelectAllLayers.TabIndex = 10;
            this.ckSelectAllLayers.Text = "全选图层";
            this.ckSelectAllLayers.UseVisualStyleBackColor = true;
            this.ckSelectAllLayers.CheckedChanged += new System.EventHandler(this.ckSelectAllLayers_CheckedChanged);
            // 
            // checkBox_OmapId
            // 
            this.checkBox_OmapId.AutoSize = true;
            this.checkBox_OmapId.Location = new System.Drawing.Point(226, 10);
            this.checkBox_OmapId.Name = "checkBox_OmapId";
            this.checkBox_OmapId.Size = new System.Drawing.Size(84, 16);
            this.checkBox_OmapId.TabIndex = 11;
            this.checkBox_OmapId.Text = "OmapId回写";
            this.checkBox_OmapId.UseVisualStyleBackColor = true;
            this.checkBox_OmapId.CheckedChanged += new System.EventHandler(this.checkBox_OmapId_CheckedChanged);
            // 
            // DlgLayerSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 429);
            this.Controls.Add(this.checkBox_OmapId);
            this.Controls.Add(this.ckSelectAllLayers);
            this.Controls.Add(this.LayerList);
            this.Controls.Add(this.m_btnCommentSel);
            this.Controls.Add(this.m_btnNameSel);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_ckComment);
            this.Controls.Add(this.m_Comment);
            this.Controls.Add(this.m_ckName);
            this.Controls.Add(this.m_Name);
            this.Controls.Add(this.m_tvLayers);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLayerSetting";
            this.Text = "选择属性";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgLayerSetting_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView m_tvLayers;
        private System.Windows.Forms.Label m_Name;
        private System.Windows.Forms.CheckedListBox m_ckName;
        private System.Windows.Forms.Label m_Comment;
        private System.Windows.Forms.CheckedListBox m_ckComment;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnNameSel;
        private System.Windows.Forms.Button m_btnCommentSel;
        private System.Windows.Forms.Label LayerList;
        private CheckBox ckSelectAllLayers;
        private CheckBox checkBox_OmapId;

        private IMap m_pMap;
        public Dictionary<int, Boolean> m_ckLayerId;

        public static Dictionary<int, List<NodeField>> mapLayerNameFields;
        public static Dictionary<int, List<NodeField>> mapLayerCommentFields;
        public Dictionary<int, List<NodeField>> mapLayerNameFieldsBak;
        public Dictionary<int, List<NodeField>> mapLayerCommentFieldsBak;
        public TreeView m_tvLayersBak;
        public bool m_bClickedOK = false;

        private int idLayerBak = 0;

        private TreeNode CreateTreeNode(ILayer layer, bool bCk = false)
        {
            TreeNode node = new TreeNode();
            node.Name = layer.Name;
            node.Text = layer.Name;
            int id = LayerUtil.GetLayerId(layer);
            node.Tag = id + "";
            node.Checked = bCk;
            if (id > 0)
            {
                m_ckLayerId[id] = bCk;
                InitckList(id);
            }
            return node;
        }
        public TreeNode GetLayerByName(TreeNodeCollection treeNodes, string strLayer)
        {
            foreach (TreeNode node in treeNodes)
            {
                if (node.Name == strLayer)
                {
                    return node;
                }
            }
            return null;
        }
        public bool IsNodeHasSelectedChild(TreeNode node)
        {
            if (node.Checked)
            {
                return true;
            }
            foreach (TreeNode cNode in node.Nodes)
            {
                if (cNode.Checked)
                {
                    return true;
                }
                bool b = IsNodeHasSelectedChild(cNode);
                if (b)
                {
                    return true;
                }
            }
            return false;
        }
        public int GetSelectCount(TreeNodeCollection treeNodes)
        {
            int iCount = 0;
            foreach (TreeNode node in treeNodes)
            {
                if (node.Checked)
                {
                    iCount++;
                }
                else
                {
                    if (IsNodeHasSelectedChild(node))
                    {
                        iCount++;
                    }
                }
            }
            return iCount;
        }

        private void AddNodeByLayer(ILayer layer, ref TreeNode rootNode)
        {
            if (layer is IGroupLayer || layer is ICompositeLayer)
            {
                ICompositeLayer lyrGroup = (ICompositeLayer)layer;
                for (int k = 0; k < lyrGroup.Count; k++)
                {
                    ILayer lyr = lyrGroup.get_Layer(k);
                    if (lyr is IFeatureLayer)
                    {
                        TreeNode node = CreateTreeNode(lyr, false);
                        rootNode.Nodes.Add(node);
                    }
                    else
                    {
                        TreeNode node = CreateTreeNode(lyr, false);
                        AddNodeByLayer(lyr, ref node);
                        rootNode.Nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// 复制一份图层字段
        /// </summary>
        /// <param name="mapSource"></param>
        /// <returns></returns>
        public static Dictionary<int, List<NodeField>> CopyMapLayerFields(Dictionary<int, List<NodeField>> mapSource)
        {
            Dictionary<int, List<NodeField>> mapRet = new Dictionary<int, List<NodeField>>();
            foreach (int iKey in mapSource.Keys)
            {
                List<NodeField> listFieldsRet = new List<NodeField>();
                List<NodeField> listFields = mapSource[iKey];
                foreach (NodeField field in listFields)
                {
                    listFieldsRet.Add(new NodeField(field.strField, field.bSelect));
                }
                mapRet[iKey] = listFieldsRet;
            }
            return mapRet;
        }

        /// <summary>
        /// 检查图层字段合法性
        /// </summary>
        private void CheckNodeValid()
        {
            //name
            Dictionary<int, List<NodeField>> mapRetName = new Dictionary<int, List<NodeField>>();
            Dictionary<int, List<NodeField>>.KeyCollection keysColName = mapLayerNameFields.Keys;
            for (int i = 0; i < keysColName.Count; i++)
            {
                int iKey = keysColName.ElementAt(i);
                if (iKey != 0)
                {
                    ILayer lyr = LayerUtil.GetLayerById(iKey);
                    if (lyr != null)
                    {
                        List<NodeField> listFields = mapLayerNameFields[iKey];
                        List<NodeField> listFieldsRet = new List<NodeField>();
                        foreach (NodeField field in listFields)
                        {
                            int iIndex = FieldUtil.GetFieldIndex(lyr, field.strField, true);
                            if (iIndex != -1)
                            {
                                listFieldsRet.Add(new NodeField(field.strField, field.bSelect));
                            }
                        }
                        mapRetName[iKey] = listFieldsRet;
                    }
                }
            }
            mapLayerNameFields.Clear();
            mapLayerNameFields = mapRetName;
            mapLayerNameFieldsBak = CopyMapLayerFields(mapLayerNameFields);

            //comment
            Dictionary<int, List<NodeField>> mapRetComment = new Dictionary<int, List<NodeField>>();
            Dictionary<int, List<NodeField>>.KeyCollection keysColComment = mapLayerCommentFields.Keys;
            for (int i = 0; i < keysColComment.Count; i++)
            {
                int iKey = keysColComment.ElementAt(i);
                if (iKey != 0)
                {
                    ILayer lyr = LayerUtil.GetLayerById(iKey);
                    if (lyr != null)
                    {
                        List<NodeField> listFields = mapLayerCommentFields[iKey];
                        List<NodeField> listFieldsRet = new List<NodeField>();
                        foreach (NodeField field in listFields)
                        {
                            int iIndex = FieldUtil.GetFieldIndex(lyr, field.strField, true);
                            if (iIndex != -1)
                            {
                                listFieldsRet.Add(new NodeField(field.strField, field.bSelect));
                            }
                        }
                        mapRetComment[iKey] = listFieldsRet;
                    }
                }
            }
            mapLayerCommentFields.Clear();
            mapLayerCommentFields = mapRetComment;
            mapLayerCommentFieldsBak = CopyMapLayerFields(mapLayerCommentFields);
        }

        public DlgLayerSetting(IMap pMap)
        {
            InitializeComponent();
            checkBox_OmapId.Checked = true;
            m_tvLayersBak = m_tvLayers;
            m_ckLayerId = new Dictionary<int, bool>();
            m_pMap = pMap;
            if (mapLayerNameFields == null)
            {
                mapLayerNameFields = new Dictionary<int, List<NodeField>>();
            }
            if (mapLayerCommentFields == null)
            {
                mapLayerCommentFields = new Dictionary<int, List<NodeField>>();
            }
            CheckNodeValid();
            if (m_pMap != null)
            {
                for (int k = 0; k < m_pMap.LayerCount; k++)
                {
                    ILayer lyr = m_pMap.get_Layer(k);
                    if (lyr is IFeatureLayer)
                    {
                        TreeNode node = CreateTreeNode(lyr, false);
                        m_tvLayers.Nodes.Add(node);
                    }
                    else
                    {
                        TreeNode node = CreateTreeNode(lyr, false);
                        AddNodeByLayer(lyr, ref node);
                        m_tvLayers.Nodes.Add(node);
                    }
                }
            }
            if (GlobalValue.IsBigScreen())
            {
                m_Name.Font = GlobalValue.GetBigScreenFont(8);
                m_Comment.Font = GlobalValue.GetBigScreenFont(8);
                LayerList.Font = GlobalValue.GetBigScreenFont(8);
                m_btnOK.Font = GlobalValue.GetBigScreenFont(8);
                m_btnCancel.Font = GlobalValue.GetBigScreenFont(8);
                m_btnNameSel.Font = GlobalValue.GetBigScreenFont(8);
                m_btnCommentSel.Font = GlobalValue.GetBigScreenFont(8);
                ckSelectAllLayers.Font = GlobalValue.GetBigScreenFont(8);
                checkBox_OmapId.Font = GlobalValue.GetBigScreenFont(8);
            }
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            SaveckList(idLayerBak);
            m_bClickedOK = true;
            IniUtil.bWriteOmapId = checkBox_OmapId.Checked;
            this.Close();
        }
        private bool IsFieldValid(string strField)
        {
            if (strField.StartsWith("O_"))
            {
                if (strField == "O_Name" || strField == "O_Comment")
                {
                    return true;
                }
                return false;
            }
            else if (strField.ToUpper() == "SHAPE" || strField == "FID" || strField == "OBJECTID")
            {
                return false;
            }
            return true;
        }
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            mapLayerNameFields = CopyMapLayerFields(mapLayerNameFieldsBak);
            mapLayerCommentFields = CopyMapLayerFields(mapLayerCommentFieldsBak);
            this.Close();
        }
        private void m_tvLayers_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            bool b = e.Node.Checked;
            int id = Convert.ToInt32(e.Node.Tag);
            if (id == 0 || b != m_ckLayerId[id])
            {
                SetLayerTreeNode(e.Node, b);
            }
        }
        private void InitckList(int idLayer)
        {
            m_ckName.Items.Clear();
            m_ckComment.Items.Clear();
            if (idLayer == 0)
            {
                return;
            }
            ILayer lyr = LayerUtil.GetLayerById(idLayer);
            if (lyr == null)
            {
                return;
            }
            IFeatureLayer fLayer = lyr as IFeatureLayer;
            if (fLayer == null)
            {
                return;
            }
            IFields fields = fLayer.FeatureClass.Fields;
            if (fields == null)
            {
                return;
            }
            int iValidFieldCount = 0;
            for (int i = 0; i < fields.FieldCount; i++)
            {
                string strField = fields.get_Field(i).Name;
                if (IsFieldValid(strField))
                {
                    iValidFieldCount++;
                }
            }


            if (mapLayerNameFields.ContainsKey(idLayer))
            {
                List<NodeField> listField = mapLayerNameFields[idLayer];
                bool bSame = false;
                if (listField.Count != iValidFieldCount)
                {
                    bSame = true;
                }
                else
                {
                    int iIndex = 0;
                    for (int i = 0; i < fields.FieldCount; i++)
                    {
                        string strField = fields.get_Field(i).Name;
                        if (IsFieldValid(strField))
                        {
                            if (listField[iIndex++].strField != strField)
                            {
                                bSame = true;
                                break;
                            }
                        }
                    }
                }
                if (bSame)
                {
                    mapLayerNameFields.Remove(idLayer);
                }
            }
            if (mapLayerNameFields.ContainsKey(idLayer))
            {
                List<NodeField> listFields = mapLayerNameFields[idLayer];
                for (int i = 0; i < listFields.Count; i++)
                {
                    m_ckName.Items.Add(listFields[i].strField, listFields[i].bSelect);
                }
            }
            else
            {
                List<NodeField> listFieldsRet = new List<NodeField>();
                int iOName = fields.FindField("O_Name");
                for (int i = 0; i < fields.FieldCount; i++)
                {
                    string strField = fields.get_Field(i).Name;
                    if (IsFieldValid(strField))
                    {
                        bool bSelect = false;
                        if (iOName == -1)
                        {
                            bSelect = strField.ToUpper().Contains("NAME");
                        }
                        else if (iOName == i)
                        {
                            bSelect = true;
                        }
                        m_ckName.Items.Add(strField, bSelect);
                        listFieldsRet.Add(new NodeField(strField, bSelect));
                    }
                }
                mapLayerNameFields.Add(idLayer, listFieldsRet);
            }

            if (mapLayerCommentFields.ContainsKey(idLayer))
            {
                List<NodeField> listField = mapLayerCommentFields[idLayer];
                bool bSame = false;
                if (listField.Count != iValidFieldCount)
                {
                    bSame = true;
                }
                else
                {
                    int iIndex = 0;
                    for (int i = 0; i < fields.FieldCount; i++)
                    {
                        string strField = fields.get_Field(i).Name;
                        if (IsFieldValid(strField))
                        {
                            if (listField[iIndex++].strField != strField)
                            {
                                bSame = true;
                                break;
                            }
                        }
                    }
                }
                if (bSame)
                {
                    mapLayerCommentFields.Remove(idLayer);
                }
            }
            if (mapLayerCommentFields.ContainsKey(idLayer))
            {
                List<NodeField> listFields = mapLayerCommentFields[idLayer];
                for (int i = 0; i < listFields.Count; i++)
                {
                    m_ckComment.Items.Add(listFields[i].strField, listFields[i].bSelect);
                }
            }
            else
            {
                List<NodeField> listFieldsRet = new List<NodeField>();
                int iOComment = fields.FindField("O_Comment");
                for (int i = 0; i < fields.FieldCount; i++)
                {
                    string strField = fields.get_Field(i).Name;
                    if (IsFieldValid(strField))
                    {
                        bool bSelect = false;
                        if (iOComment == -1 && !strField.Contains("O_"))
                        {
                            bSelect = true;
                        }
                        else if (iOComment == i)
                        {
                            bSelect = true;
                        }
                        m_ckComment.Items.Add(strField, bSelect);
                        listFieldsRet.Add(new NodeField(strField, bSelect));
                    }
                }
                mapLayerCommentFields.Add(idLayer, listFieldsRet);
            }
        }
        private void SaveckList(int idLayer)
        {
            List<NodeField> listRet = new List<NodeField>();
            int iIndexItem = 0;
            foreach (object obj in m_ckName.Items)
            {
                bool bCheck = m_ckName.GetItemChecked(iIndexItem++);
                string strField = obj as string;
                listRet.Add(new NodeField(strField, bCheck));
            }
            mapLayerNameFields[idLayer] = listRet;

            listRet = new List<NodeField>();
            iIndexItem = 0;
            foreach (object obj in m_ckComment.Items)
            {
                bool bCheck = m_ckComment.GetItemChecked(iIndexItem++);
                string strField = obj as string;
                listRet.Add(new NodeField(strField, bCheck));
            }
            mapLayerCommentFields[idLayer] = listRet;
        }

        private void SetLayerTreeNode(TreeNode rootNode, bool bck)
        {
            if (rootNode.Nodes.Count == 0)
            {
                int id = Convert.ToInt32(rootNode.Tag);
                rootNode.Checked = bck;
                if (id > 0)
                {
                    m_ckLayerId[id] = bck;
                }
                return;
            }
            foreach (TreeNode node in rootNode.Nodes)
            {
                int id = Convert.ToInt32(node.Tag);
                node.Checked = bck;
                if (id > 0)
                {
                    m_ckLayerId[id] = bck;
                    continue;
                }
                SetLayerTreeNode(node, bck);
            }
        }

        private void m_tvLayers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (sender is TreeView)
            {
                int id = Convert.ToInt32(e.Node.Tag);
                if (id > 0)
                {
                    m_ckLayerId[id] = e.Node.Checked;
                }
                if (idLayerBak != 0 && idLayerBak != id)
                {
                    SaveckList(idLayerBak);
                }
                InitckList(id);
                idLayerBak = id;
            }
        }

        private void m_btnNameSel_Click(object sender, EventArgs e)
        {
            if (idLayerBak == 0)
            {
                return;
            }
            List<NodeField> listRet = new List<NodeField>();
            int iIndexItem = 0;
            iIndexItem = 0;
            for (; iIndexItem < m_ckName.Items.Count; iIndexItem++)
            {
                bool bCheck = m_ckName.GetItemChecked(iIndexItem);
                m_ckName.SetItemChecked(iIndexItem, !bCheck);
            }
            iIndexItem = 0;
            foreach (object obj in m_ckName.Items)
            {
                bool bCheck = m_ckName.GetItemChecked(iIndexItem++);
                string strField = obj as string;
                listRet.Add(new NodeField(strField, bCheck));
            }
            mapLayerNameFields[idLayerBak] = listRet;
        }

        private void m_btnCommentSel_Click(object sender, EventArgs e)
        {
            if (idLayerBak == 0)
            {
                return;
            }
            List<NodeField> listRet = new List<NodeField>();
            int iIndexItem = 0;
            iIndexItem = 0;
            for (; iIndexItem < m_ckComment.Items.Count; iIndexItem++)
            {
                bool bCheck = m_ckComment.GetItemChecked(iIndexItem);
                m_ckComment.SetItemChecked(iIndexItem, !bCheck);
            }
            iIndexItem = 0;
            foreach (object obj in m_ckComment.Items)
            {
                bool bCheck = m_ckComment.GetItemChecked(iIndexItem++);
                string strField = obj as string;
                listRet.Add(new NodeField(strField, bCheck));
            }
            mapLayerCommentFields[idLayerBak] = listRet;
        }

        private void SetTreeNodeStatus(TreeNode node, bool bCk)
        {
            node.Checked = bCk;
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    SetTreeNodeStatus(childNode, bCk);
                }
            }
        }

        private void ckSelectAllLayers_CheckedChanged(object sender, EventArgs e)
        {
            bool bck = this.ckSelectAllLayers.Checked;

            //非显示的图层设置
            int[] keys = m_ckLayerId.Keys.ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                m_ckLayerId[keys[i]] = bck;
            }
            //全部图层
            foreach (TreeNode node in m_tvLayers.Nodes)
            {
                SetTreeNodeStatus(node, bck);
            }
        }
        /// <summary>
        /// 提示omapId
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DlgLayerSetting_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MapUtil.LogMessage("该功能的作用是将选中图层中的所有要素发送到奥维中。\r\n在下方的列表中，用户可以先选中目标图层，然后更改\r\n系统指定的属性作为奥维对象的名称和备注信息。\r\n[回写功能]可以将奥维和Gis的对象进行绑定，当再次发送时，覆盖原有的对象。\r\n取消回写选项可以提高传输速度，但系统不能记录奥维对象的id。\r\n再次发送对象时，将会重复添加对象。", 1);
        }
        /// <summary>
        /// 如果关闭回写功能，就会显示提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OmapId_CheckedChanged(object sender, EventArgs e)
        {
            //如果有回写提示功能开启
            if (checkBox_OmapId.Checked == false && IniUtil.IfHintWriteOmapId())
            {
                IniUtil.iHintWriteOmapId = 0;
                DialogResult tempRet = MessageBox.Show("回写功能可以将奥维和Gis的对象进行绑定，当再次发送时，覆盖原有的对象。\n取消回写选项可以提高传输速度，但系统不能记录奥维对象的id。\n再次发送对象时，将会重复添加对象。\n是否确定取消？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (tempRet == DialogResult.Yes)
                {
                    tempRet = MessageBox.Show("是否不再提示？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (tempRet == DialogResult.Yes)
                    {
                        //设置成不再提示
                        IniUtil.SetNoHintWriteOmapId();
                    }
                }
                else
                {
                    checkBox_OmapId.Checked = true;
                }
            }
        }
    }
}
