/*
 * Lets the user tick which map layers to send and, for each layer, which attribute fields supply
 * the object name and the note. The constructor prunes the shared static per-layer field maps and
 * snapshots them for Cancel. It then builds a checkbox tree from the map, creating default field
 * lists for every layer with a positive id. Selecting a tree node saves the shown name and note
 * lists for the previous layer, then loads the new layer's lists, and idLayerBak tracks which
 * layer the lists belong to. OK saves the lists once more and stores the write-back choice, while
 * Cancel puts the snapshots back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace VelveNix.Utils
{
    /// <summary>
    /// 选项对话框
    /// 包括图层选择，以及属性列表
    /// </summary>
    public partial class DlgLayerSetting : Form
    {
        /// <summary>
        /// Map whose layers fill the tree; when it is null the tree stays empty.
        /// </summary>
        IMap m_pMap; // 地图对象

        // 记录图层id是否被选中
        public Dictionary<int, bool> m_ckLayerId;

        // 记录图层id对应的字段列表
        public static Dictionary<int, List<NodeField>> mapLayerNameFields;
        public static Dictionary<int, List<NodeField>> mapLayerCommentFields;

        // 保存和还原用的备份
        public Dictionary<int, List<NodeField>> mapLayerNameFieldsBak;
        public Dictionary<int, List<NodeField>> mapLayerCommentFieldsBak; 
        public TreeView m_tvLayersBak;//图层树的备份

        /// <summary>
        /// Set only by OK, so it stays false when the dialog closes any other way.
        /// </summary>
        public bool m_bClickedOK;

        /// <summary>
        /// Id of the layer whose fields the two lists currently show; 0 means none, and the invert
        /// buttons do nothing then.
        /// </summary>
        int idLayerBak;

        /// <summary>
        /// 从图层信息生成节点信息
        /// </summary>
        /// <param name="layer">图层</param>
        /// <param name="bCk">选中状态</param>
        /// <returns>节点</returns>
        private TreeNode CreateTreeNode(ILayer layer,bool bCk = false)
        {
            TreeNode node = new TreeNode()
            {
                Name = layer.Name,
                Text = layer.Name
            };
            int id = LayerUtil.GetLayerId(layer);
            // The id is kept as a string, and the handlers read it back with Convert.ToInt32.
            node.Tag = id + ""; // 节点的Tag记录图层id

            node.Checked = bCk; // 是否选中
            // Only positive ids are tracked; calling InitckList here makes sure both static maps
            // hold a list for the layer before any node is selected, and as a side effect it
            // refills the two check lists with this layer's fields.
            if (id > 0)
            {
                m_ckLayerId[id] = bCk; // 更新对应图层的状态
                InitckList(id); // 初始化图层的属性列表
            }
            return node;
        }

        /// <summary>
        /// 由名称寻找图层结点
        /// </summary>
        /// <param name="treeNodes">结点集</param>
        /// <param name="strLayer">名称</param>
        /// <returns>目标（若未找到则返回null）</returns>
        public TreeNode GetLayerByName(TreeNodeCollection treeNodes, string strLayer)
        {
            // Searches only the given level, not child nodes, and returns the first node whose
            // Name matches exactly.
            foreach (TreeNode node in treeNodes)
            {
                if (node.Name == strLayer)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// 节点有无选中的子节点(递归)
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>true或false</returns>
        public bool IsNodeHasSelectedChild(TreeNode node)
        {
            // The node's own tick counts too, so a checked leaf returns true; otherwise any
            // checked descendant at any depth does.
            if (node.Checked)
            {
                return true;
            }
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Checked)
                {
                    return true;
                }
                if (IsNodeHasSelectedChild(childNode))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 统计选中的节点数目
        /// </summary>
        /// <param name="treeNodes">节点集</param>
        public int GetSelectCount(TreeNodeCollection treeNodes)
        {
            // 记录选中的数目
            int count = 0;
            // Counts top-level entries, not layers: a group left unchecked but holding three
            // checked layers adds 1, the same as one checked layer on its own.
            foreach (TreeNode node in treeNodes)
            {
                if (node.Checked)
                {
                    ++count;
                }
                // 如果不选中，但子节点有被选中的情况
                // 可能出现在子节点被选中，并层层传递到父节点
                // 但对子节点取消选择，不会传递到父节点的取消
                else if(IsNodeHasSelectedChild(node))
                {
                    ++count;
                }
            }
            return count;
        }
        /// <summary>
        /// 从某个layer中添加对应的children到TreeNode中
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="rootNode"></param>
        private void AddNodeByLayer(ILayer layer, ref TreeNode rootNode)
        {
            // Non-composite layers add nothing. Feature layers become leaves; any other child gets
            // its own node and is expanded recursively before being attached, so nested groups
            // keep their depth.
            if (layer is IGroupLayer || layer is ICompositeLayer)
            {
                ICompositeLayer compositeLayer = (ICompositeLayer)layer;
                for (int i = 0; i < compositeLayer.Count; i++)
                {
                    ILayer childLayer = compositeLayer.get_Layer(i);
                    if (childLayer is IFeatureLayer)
                    {
                        TreeNode childNode = CreateTreeNode(childLayer);
                        rootNode.Nodes.Add(childNode);
                    }
                    else
                    {
                        TreeNode childNode = CreateTreeNode(childLayer);
                        AddNodeByLayer(childLayer, ref childNode);
                        rootNode.Nodes.Add(childNode);
                    }
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Deep copy with a new dictionary, new lists and new NodeField objects, so later edits to
        /// the live maps leave the copy untouched.
        /// </summary>
        public static Dictionary<int, List<NodeField>> CopyMapLayerFields(Dictionary<int, List<NodeField>> mapSource)
        {
            Dictionary<int, List<NodeField>> mapTarget = new Dictionary<int, List<NodeField>>();
            foreach (int layerId in mapSource.Keys)
            {
                List<NodeField> nodeTarget = new List<NodeField>();
                foreach (NodeField nodeField in mapSource[layerId])
                {
                    nodeTarget.Add(new NodeField(nodeField.strField, nodeField.bSelect));
                }
                mapTarget[layerId] = nodeTarget;
            }
            return mapTarget;
        }

        /// <summary>
        /// 检查节点的有效性
        /// </summary>
        private void CheckNodeValid()
        {
            // 移除无用的图层
            Dictionary<int, List<NodeField>>.KeyCollection keyCol = mapLayerNameFields.Keys;
            // Builds a fresh dictionary instead of removing keys while iterating; entries whose
            // layer GetLayerById cannot return are left out.
            Dictionary<int, List<NodeField>> mapLayerNameFields2 = new Dictionary<int, List<NodeField>>();
            for (int i = 0; i < keyCol.Count; i++)
            {
                int layerId = keyCol.ElementAt(i);
                // 此处 layerId 可能为 0,会导致 LayerUtil.GetLayerById 出错，因此需要加以判断。
                if (layerId == 0)
                {
                    continue;
                }

                ILayer layer = LayerUtil.GetLayerById(layerId);
                if (layer == null)
                {
                    continue;
                }
                List<NodeField> nodeFieldList = mapLayerNameFields[layerId];
                List<NodeField> listField = new List<NodeField>();
                foreach (NodeField nodeField in nodeFieldList)
                {
                    string strField = nodeField.strField;
                    // Only fields still found on the layer are kept, in stored order and with
                    // stored ticks. Example: layer 7 saved as Name, Width after Width was deleted
                    // becomes just Name.
                    if (FieldUtil.GetFieldIndex(layer, strField, true) != -1)
                    {
                        listField.Add(new NodeField(nodeField.strField, nodeField.bSelect));
                    }
                }
                mapLayerNameFields2[layerId] = listField;
            }
            // Swapping the static reference is what publishes the pruned map; the backup is taken
            // right after, so Cancel returns to this pruned state.
            mapLayerNameFields.Clear();
            mapLayerNameFields = mapLayerNameFields2;
            // 创建备份
            mapLayerNameFieldsBak = CopyMapLayerFields(mapLayerNameFields);

            // Same pruning and backup for the note field map.
            Dictionary<int, List<NodeField>> mapLayerCommentFields2 = new Dictionary<int, List<NodeField>>();
            // 移除无用的图层
            keyCol = mapLayerCommentFields.Keys;
            for (int i = 0; i < keyCol.Count; i++)
            {
                int layerId = keyCol.ElementAt(i);
                // 此处 layerId 可能为 0,会导致 LayerUtil.GetLayerById 出错，因此需要加以判断。
                if (layerId == 0)
                {
                    continue;
                }

                ILayer layer = LayerUtil.GetLayerById(layerId);
                if (layer == null)
                {
                    continue;
                }
                List<NodeField> nodeFieldList = mapLayerCommentFields[layerId];
                List<NodeField> listField = new List<NodeField>();
                foreach (NodeField nodeField in nodeFieldList)
                {
                    string strField = nodeField.strField;
                    if (FieldUtil.GetFieldIndex(layer, strField, true) != -1)
                    {
                        listField.Add(new NodeField(nodeField.strField, nodeField.bSelect));
                    }
                }
                mapLayerCommentFields2[layerId] = listField;
            }
            mapLayerCommentFields.Clear();
            mapLayerCommentFields = mapLayerCommentFields2;
            // 创建备份
            mapLayerCommentFieldsBak = CopyMapLayerFields(mapLayerCommentFields);

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pMap">地图</param>
        public DlgLayerSetting(IMap pMap)
        {
            InitializeComponent();
            // The change handler is already wired and fires here, but its prompt only runs when
            // the box is cleared.
            checkBox_OmapId.Checked = true;
            // Holds the same TreeView reference, not a copy.
            m_tvLayersBak = m_tvLayers;
            // Must exist before the tree is built, since CreateTreeNode writes into it.
            m_ckLayerId = new Dictionary<int,bool>();
            m_pMap = pMap;

            // 由map的结点情况构造m_tvLayers
            // 如果mapLayerNameNode和mapLayerCommentNode为空
            // 则重新构造
            
            if (mapLayerNameFields == null)
            {
                // Created only on first use; later dialogs reuse the same static maps.
                mapLayerNameFields = new Dictionary<int, List<NodeField>>();
            }
            if (mapLayerCommentFields == null)
            {
                mapLayerCommentFields = new Dictionary<int, List<NodeField>>();
            }
            // 删除无用的图层
            CheckNodeValid();

            // 构造树形结构
            if (m_pMap != null)
            {
                // Top-level feature layers become single nodes, and anything else is expanded
                // through AddNodeByLayer. Pruning and backup ran above first, so default lists
                // created here are not in the Cancel snapshot.
                for (int i = 0; i < m_pMap.LayerCount; i++)
                {
                    ILayer layer = m_pMap.get_Layer(i);
                    if (layer is IFeatureLayer)
                    {
                        TreeNode node = CreateTreeNode(layer);
                        m_tvLayers.Nodes.Add(node);
                    }
                    else
                    {
                        TreeNode node = CreateTreeNode(layer);
                        AddNodeByLayer(layer, ref node);
                        m_tvLayers.Nodes.Add(node);
                    }
                }
            }
            // Enlarges the labels, buttons and check boxes only; the tree and the two lists keep
            // their font.
            if (GlobalValue.IsBigScreen())
            {
                this.m_Name.Font = GlobalValue.GetBigScreenFont();
                this.m_Comment.Font = GlobalValue.GetBigScreenFont();
                this.LayerList.Font = GlobalValue.GetBigScreenFont();
                this.m_btnOK.Font = GlobalValue.GetBigScreenFont();
                this.m_btnCancel.Font = GlobalValue.GetBigScreenFont();
                this.m_btnNameSel.Font = GlobalValue.GetBigScreenFont();
                this.m_btnCommentSel.Font = GlobalValue.GetBigScreenFont();
                this.ckSelectAllLayers.Font = GlobalValue.GetBigScreenFont();
                this.checkBox_OmapId.Font = GlobalValue.GetBigScreenFont();
            }
        }

        /// <summary>
        /// 点击确定
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            // 保存当前的控制状态
            SaveckList(idLayerBak);
            // The lists were saved just before, so the last shown layer's edits reach the static
            // maps; if no layer was ever selected they go under key 0, which CheckNodeValid skips
            // on the next opening.
            m_bClickedOK = true;
            // The write-back choice is kept in IniUtil, not in this dialog.
            IniUtil.bWriteOmapId = checkBox_OmapId.Checked;
            Close();
        }

        // 仅对没有前缀 O_ 的字段有效
        private bool IsFieldValid(string strField)
        {
            // Of the O_ fields only O_Name and O_Comment are offered. Among the rest, Shape is
            // hidden in any letter case, FID and OBJECTID only in exact upper case, so objectid
            // stays listed.
            if (strField.StartsWith("O_"))
            {
                if (strField == "O_Name" || strField == "O_Comment")
                {
                    return true;
                }
                return false;
            }
            else
            {
                if ((strField.ToUpper() == "SHAPE") ||
                    (strField == "FID") ||
                    (strField == "OBJECTID"))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // 还原备份
            mapLayerNameFields = CopyMapLayerFields(mapLayerNameFieldsBak);
            // Copies rather than the backups themselves are assigned, so a later edit cannot alter
            // the snapshot; the lists now shown are not saved.
            mapLayerCommentFields = CopyMapLayerFields(mapLayerCommentFieldsBak);
            Close();
        }

        /// <summary>
        /// TreeView里面的check状态发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tvLayers_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Fires on any click, including on the label; a toggle shows up as the node's tick
            // differing from m_ckLayerId. Nodes with id 0 have no record and always cascade.
            bool bck = e.Node.Checked;
            int idLayer = Convert.ToInt32(e.Node.Tag);
            // 如果当前结点和结点自身记录的状态不符
            // 则将结点与其父（子）结点的状态（一样）设定
            if (idLayer == 0 || bck != m_ckLayerId[idLayer])
            {
                SetLayerTreeNode(e.Node, bck);
            }
        }

        private void InitckList(int idLayer)
        {
            // Clearing first means every early return below leaves both lists empty, for example
            // for id 0 or for a layer without a feature class.
            m_ckName.Items.Clear();
            m_ckComment.Items.Clear();
            if (idLayer == 0)
            {
                return;
            }

            ILayer layer = LayerUtil.GetLayerById(idLayer);
            if (layer == null)
            {
                return;
            }

            IFeatureLayer pFeatureLayer = layer as IFeatureLayer;
            if (pFeatureLayer == null)
            {
                return;
            }
            if (pFeatureLayer.FeatureClass == null)
            {
                return;
            }
            IFields fields = pFeatureLayer.FeatureClass.Fields;
            if (fields == null)
            {
                return;
            }

            // Counts the fields IsFieldValid would list. Example: FID, Shape, Name, Width gives 2,
            // so a stored list of 3 is rebuilt.
            int iFieldEffectCount = 0;
            for (int i = 0; i < fields.FieldCount; i++)
            {
                string strField = fields.get_Field(i).Name;
                if (IsFieldValid(strField))
                {
                    iFieldEffectCount++;
                }
            }

            // 如果配置文件不存在或列表为空
            // 构造新的列表
            if (mapLayerNameFields.ContainsKey(idLayer))
            {
                List<NodeField> nodeFieldsTemp = mapLayerNameFields[idLayer];
                bool bRebuild = false;
                if (nodeFieldsTemp.Count != iFieldEffectCount)
                {
                    bRebuild = true;
                }
                else
                {
                    // With equal counts, the stored names are walked in order against the layer's
                    // field names, and the first mismatch forces a rebuild.
                    int j=0;
                    for (int i = 0; i < fields.FieldCount; i++)
                    {
                        string strField = fields.get_Field(i).Name;
                        if (IsFieldValid(strField))
                        {
                            if (nodeFieldsTemp[j++].strField != strField)
                            {
                                bRebuild = true;
                                break;
                            }
                        }
                    }
                }
                if (bRebuild)
                {
                    mapLayerNameFields.Remove(idLayer);
                }
            }
            // A stored list that survived the check is shown as it is, keeping the user's ticks.
            if (mapLayerNameFields.ContainsKey(idLayer))
            {
                List<NodeField> nodeFieldsTemp = mapLayerNameFields[idLayer];
                for (int i = 0; i < nodeFieldsTemp.Count; i++)
                {
                    m_ckName.Items.Add(nodeFieldsTemp[i].strField, nodeFieldsTemp[i].bSelect);
                }
                
            }
            else // 如果不存在，则构造新列表
            {
                List<NodeField> listField = new List<NodeField>();
                // Default name ticks: with an O_Name column only that one is ticked; without it,
                // every listed field whose upper-case name contains NAME is ticked, so RoadName is
                // and Width is not.
                int iFieldIndex = fields.FindField("O_Name");
                for (int i = 0; i < fields.FieldCount; i++)
                {
                    string strField = fields.get_Field(i).Name;
                    if (IsFieldValid(strField))
                    {
                        bool bck = false;
                        if (iFieldIndex == -1)
                        {
                            bck = strField.ToUpper().Contains("NAME");
                        }
                        else
                        {
                            if (iFieldIndex == i) bck = true;
                        }
                       
                        m_ckName.Items.Add(strField, bck);
                        listField.Add(new NodeField(strField, bck));
                    }
                }
                // The default list is stored at once, so it exists even if the user never touches
                // it.
                mapLayerNameFields.Add(idLayer, listField);
            }

            // 当用户修改了图层后
            // 导致原先的备注列表无效
            // 则删除原先的列表
            if (mapLayerCommentFields.ContainsKey(idLayer))
            {
                // Same stale check for notes, using the IsFieldValid filter that builds the list.
                List<NodeField> nodeFieldsTemp = mapLayerCommentFields[idLayer];
                bool bRebuild = false;
                if (nodeFieldsTemp.Count != iFieldEffectCount)
                {
                    bRebuild = true;
                }
                else
                {
                    int j=0;
                    for (int i = 0; i < fields.FieldCount; i++)
                    {
                        string strField = fields.get_Field(i).Name;
                        if (IsFieldValid(strField))
                        {
                            if (nodeFieldsTemp[j++].strField != strField)
                            {
                                bRebuild = true;
                                break;
                            }
                        }
                    }
                }
                if (bRebuild)
                {
                    mapLayerCommentFields.Remove(idLayer);
                }
            }

            if (mapLayerCommentFields.ContainsKey(idLayer))
            {
                List<NodeField> nodeFieldsTemp = mapLayerCommentFields[idLayer];
                for (int i = 0; i < nodeFieldsTemp.Count; i++)
                {
                    m_ckComment.Items.Add(nodeFieldsTemp[i].strField, nodeFieldsTemp[i].bSelect);
                }
            }
            else
            {
                List<NodeField> listField = new List<NodeField>();

                // Default note ticks: with an O_Comment column only that one is ticked; without
                // it, every listed field not containing O_ is, so for FID, Name, O_Name, Width the
                // ticks are Name and Width.
                int iFieldIndex = fields.FindField("O_Comment");
                for (int i = 0; i < fields.FieldCount; i++)
                {
                    string strField = fields.get_Field(i).Name;
                   
                    if (IsFieldValid(strField))
                    {
                        bool bck = false;
                        if (iFieldIndex == -1 && !strField.Contains("O_"))
                        {
                            bck = true;
                        }
                        else
                        {
                            if (iFieldIndex == i) bck = true;
                        }
                       
                        m_ckComment.Items.Add(strField, bck);
                        listField.Add(new NodeField(strField, bck));
                    }
                }
                mapLayerCommentFields.Add(idLayer, listField);
            }
        }
        private void SaveckList(int idLayer)
        {
            // Overwrites both static entries for the layer with the lists exactly as displayed,
            // item order and ticks included; it must run before InitckList clears the lists for
            // another layer.
            List<NodeField> listField = new List<NodeField>();

            int i = 0;
            foreach (object objTemp in m_ckName.Items)
            {
                bool bck = m_ckName.GetItemChecked(i++);
                string strField = objTemp as string;
                listField.Add(new NodeField(strField, bck));
            }
            mapLayerNameFields[idLayer] = listField;

            listField = new List<NodeField>();
            i = 0;
            foreach (object objTemp in m_ckComment.Items)
            {
                bool bck = m_ckComment.GetItemChecked(i++);
                string strField = objTemp as string;
                listField.Add(new NodeField(strField, bck));
            }
            mapLayerCommentFields[idLayer] = listField;
        }

        /// <summary>
        /// 递归设置treenode（用于树形结构）
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="bck"></param>
        private void SetLayerTreeNode(TreeNode rootNode, bool bck)
        {
            // A leaf takes the new state itself and updates its record when its id is positive.
            if (rootNode.Nodes.Count == 0)// 叶子结点
            {
                int idLayer = Convert.ToInt32(rootNode.Tag);
                rootNode.Checked = bck;
                if (idLayer > 0)
                {
                    m_ckLayerId[idLayer] = bck;
                }
            }
            else
            {
                // Each child takes the state; recursion continues only through children whose id
                // is not positive. The parent's own tick is left as the click set it.
                foreach (TreeNode node in rootNode.Nodes)
                {
                    int idLayer = Convert.ToInt32(node.Tag);
                    node.Checked = bck;
                    if (idLayer > 0)
                    {
                        m_ckLayerId[idLayer] = bck;
                    }
                    // 递归
                    else
                    {
                        SetLayerTreeNode(node, bck);
                    }
                }
            }
        }

        private void m_tvLayers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // 保存前一个树节点的属性列表
            if (sender is TreeView)
            {
                // The selected node's tick is recorded so the record matches what the tree shows.
                int idLayer = Convert.ToInt32(e.Node.Tag);
                if (idLayer > 0)
                {
                    m_ckLayerId[idLayer] = e.Node.Checked;
                }
                // Saves the lists of the layer shown until now before InitckList clears them; with
                // no layer shown yet there is nothing to save.
                if (idLayerBak != 0 && idLayerBak != idLayer)
                {
                    SaveckList(idLayerBak);
                }
                InitckList(idLayer);
                // From here on the lists belong to this layer, which OK and the invert buttons
                // rely on.
                idLayerBak = idLayer;
            }
        }

        /// <summary>
        /// 点击名称反选按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnNameSel_Click(object sender, EventArgs e)
        {
            // Without a shown layer there is no key to store the flipped list under.
            if (idLayerBak == 0)
            {
                return;
            }
            List<NodeField> listField = new List<NodeField>();

            int i = 0;
            // Flips every tick, then writes the whole list straight into the static map, so the
            // change stands even without a later save.
            for (int j = 0; j < m_ckName.Items.Count; j++)
            {
                bool bck = m_ckName.GetItemChecked(j);
                m_ckName.SetItemChecked(j, !bck);
            }

            i = 0;
            foreach (object objTemp in m_ckName.Items)
            {
                bool bck = m_ckName.GetItemChecked(i++);
                string strField = objTemp as string;
                listField.Add(new NodeField(strField, bck));
            }
            mapLayerNameFields[idLayerBak] = listField;
        }

        /// <summary>
        /// 点击备注反选按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnCommentSel_Click(object sender, EventArgs e)
        {
            if (idLayerBak == 0)
            {
                return;
            }
            List<NodeField> listField = new List<NodeField>();

            int i = 0;
            // Same inversion for the note list, stored under the current layer at once.
            for (int j = 0; j < m_ckComment.Items.Count; j++)
            {
                bool bck = m_ckComment.GetItemChecked(j);
                m_ckComment.SetItemChecked(j, !bck);
            }

            i = 0;
            foreach (object objTemp in m_ckComment.Items)
            {
                bool bck = m_ckComment.GetItemChecked(i++);
                string strField = objTemp as string;
                listField.Add(new NodeField(strField, bck));
            }
            mapLayerCommentFields[idLayerBak] = listField;
        }

        private void SetTreeNodeStatus(TreeNode node, bool bCk)
        {
            // Setting Checked in code raises no NodeMouseClick, so this recursion does not start
            // the click cascade.
            node.Checked = bCk;
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    SetTreeNodeStatus(childNode, bCk);
                }
            }
        }
      
        

        /// <summary>
        /// 全选图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckSelectAllLayers_CheckedChanged(object sender, EventArgs e)
        {
            bool bCk = ckSelectAllLayers.Checked;
            // Keys are copied to an array first because writing a value through the indexer
            // changes the dictionary, which would break enumeration of its live key collection.
            int[] layIDS = m_ckLayerId.Keys.ToArray();
            for (int j = 0; j < layIDS.Length; j++)
            {   
                m_ckLayerId[layIDS[j]] = bCk;
            }

            // Then every tree node at every depth shows the same tick.
            foreach (TreeNode node in m_tvLayers.Nodes)
            {
                SetTreeNodeStatus(node, bCk);
            }
        }

        private void DlgLayerSetting_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shows the dialog's usage text through MapUtil.LogMessage.
            MapUtil.LogMessage("该功能的作用是将选中图层中的所有要素发送到奥维中。\r\n在下方的列表中，用户可以先选中目标图层，然后更改\r\n系统指定的属性作为奥维对象的名称和备注信息。\r\n[回写功能]可以将奥维和Gis的对象进行绑定，当再次发送时，覆盖原有的对象。\r\n取消回写选项可以提高传输速度，但系统不能记录奥维对象的id。\r\n再次发送对象时，将会重复添加对象。",1);
        }

        private void checkBox_OmapId_CheckedChanged(object sender, EventArgs e)
        {
            // Warns only when the box is cleared and IniUtil still wants the hint. Answering No
            // ticks the box again, which re-enters this handler but stops at the Checked test;
            // answering Yes offers to turn the hint off for good through
            // IniUtil.SetNoHintWriteOmapId.
            if (checkBox_OmapId.Checked == false && IniUtil.IfHintWriteOmapId())
            {
                IniUtil.iHintWriteOmapId = 0;
                if(MessageBox.Show("回写功能可以将奥维和Gis的对象进行绑定，当再次发送时，覆盖原有的对象。\n取消回写选项可以提高传输速度，但系统不能记录奥维对象的id。\n再次发送对象时，将会重复添加对象。\n是否确定取消？","警告",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (MessageBox.Show("是否不再提示？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) 
                    {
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
