/*
 * Shows the map's layers as a checkable tree that follows group nesting, and keeps m_ckLayerId, a
 * map from positive layer id to checked state, in step with the check boxes. The constructor walks
 * the map's top-level layers, builds nodes with CreateTreeNode and descends into composite layers
 * with AddNodeByLayer, so every recorded id starts unchecked. Later changes, whether from a click
 * or from the select-all box, arrive through AfterCheck and SetLayerTreeNode, which push the state
 * down to children and into the dictionary. The caller reads m_bClickedOK and m_ckLayerId once the
 * form has closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace VelveNix.Utils
{
    public partial class DlgAddColor : Form
    {
        ESRI.ArcGIS.Carto.IMap m_pMap;
        public DlgAddColor(ESRI.ArcGIS.Carto.IMap pMap)
        {
            InitializeComponent();
            // The dictionary must exist before the first CreateTreeNode call below, because that
            // call writes into it.
            m_ckLayerId = new Dictionary<int, bool>();

            m_pMap = pMap;
            // With a null map the tree stays empty and the dictionary has no entries.
            if (m_pMap != null)
            {
                for (int i = 0; i < m_pMap.LayerCount; i++)
                {
                    ESRI.ArcGIS.Carto.ILayer pLayer = m_pMap.get_Layer(i);
                    // Feature layers become leaves, and any other layer gets a node that
                    // AddNodeByLayer tries to fill, so a layer that is not composite ends up as a
                    // node with no children.
                    if (pLayer is ESRI.ArcGIS.Carto.IFeatureLayer)
                    {
                        TreeNode rootNode = CreateTreeNode(pLayer);
                        m_tvLayers.Nodes.Add(rootNode);
                    }
                    else
                    {
                        TreeNode rootNode = CreateTreeNode(pLayer);
                        AddNodeByLayer(pLayer, ref rootNode);
                        m_tvLayers.Nodes.Add(rootNode);
                    }
                }
            }

            // Only the label, the select-all box and the two buttons get the larger font; the tree
            // keeps its designer font.
            if (GlobalValue.IsBigScreen())
            {
                this.ckSelectAllLayers.Font = GlobalValue.GetBigScreenFont(8);
                this.LayerList.Font = GlobalValue.GetBigScreenFont(8);
                this.m_btnCancel.Font = GlobalValue.GetBigScreenFont(8);
                this.m_btnOK.Font = GlobalValue.GetBigScreenFont(8);
            }
        }

        private TreeNode CreateTreeNode(ILayer layer, bool bCk = false)
        {
            TreeNode rootNode = new TreeNode()
            {
                Name = layer.Name,
                Text = layer.Name,
            };
            // The id is kept in Tag as a string so SetLayerTreeNode can parse it back with
            // Convert.ToInt32; an id of zero or below still gets a node but no dictionary entry.
            int layerId = LayerUtil.GetLayerId(layer);
            rootNode.Tag = layerId.ToString();
            // Checked is set before the node joins the tree, so no AfterCheck event fires while
            // the tree is being built.
            rootNode.Checked = bCk;
            if (layerId > 0)
                m_ckLayerId[layerId] = bCk;
            return rootNode;
        }

        /// <summary>
        /// 递归函数
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="rootNode"></param>
        private void AddNodeByLayer(ESRI.ArcGIS.Carto.ILayer layer, ref TreeNode rootNode)
        {
            if ((layer is ESRI.ArcGIS.Carto.IGroupLayer) || (layer is ESRI.ArcGIS.Carto.ICompositeLayer))
            {
                // Children are read through ICompositeLayer, and each child goes through the same
                // feature-layer-or-recurse choice as the constructor's top-level loop.
                ESRI.ArcGIS.Carto.ICompositeLayer compositeLayer = (ESRI.ArcGIS.Carto.ICompositeLayer)layer;
                for (int i = 0; i < compositeLayer.Count; i++)
                {
                    ESRI.ArcGIS.Carto.ILayer subLayer = compositeLayer.get_Layer(i);
                    if (subLayer is ESRI.ArcGIS.Carto.IFeatureLayer)
                    {
                        TreeNode childNode = CreateTreeNode(subLayer);
                        rootNode.Nodes.Add(childNode);
                    }
                    else
                    {
                        TreeNode childNode = CreateTreeNode(subLayer);
                        AddNodeByLayer(subLayer, ref childNode);
                        rootNode.Nodes.Add(childNode);
                    }
                }
            }
        }

        /// <summary>
        /// 从treenode中查询节点
        /// </summary>
        /// <param name="treeNodes"></param>
        /// <param name="strLayer"></param>
        /// <returns></returns>
        public TreeNode GetLayerByName(TreeNodeCollection treeNodes, string strLayer)
        {
            // Only the given collection is searched, not descendants, and the first node whose
            // Name equals strLayer is returned; null means no match at that level.
            foreach (TreeNode tmpNode in treeNodes)
            {
                if (tmpNode.Name == strLayer)
                    return tmpNode;
            }
            return null;
        }

        /// <summary>
        /// 检查父节点下的子节点是否有选择的节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool IsNodeHasSelectedChild(TreeNode node)
        {
            // A node counts as selected when it or any descendant is checked, and the search stops
            // at the first checked node it finds.
            if (node.Checked)
                return true;
            foreach (TreeNode tmpNode in node.Nodes)
            {
                if (tmpNode.Checked)
                    return true;
                if (IsNodeHasSelectedChild(tmpNode))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 统计treenode下的选择节点数
        /// </summary>
        /// <param name="treeNodes"></param>
        /// <returns></returns>
        public int GetSelectCount(TreeNodeCollection treeNodes)
        {
            // Counts top-level entries of the collection, not layers: a checked group, an
            // unchecked group with one checked child and an unchecked leaf give 2.
            int iSelCount = 0;
            foreach (TreeNode tmpNode in treeNodes)
            {
                if (tmpNode.Checked)
                {
                    iSelCount++;
                    continue;
                }

                if (IsNodeHasSelectedChild(tmpNode))
                {
                    iSelCount++;
                }
            }
            return iSelCount;
        }

        /// <summary>
        /// Stays false unless OK was pressed, because Cancel and the close box both leave it unset.
        /// </summary>
        public bool m_bClickedOK;
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            m_bClickedOK = true;
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
    /// 设置树节点的状态为bck
    /// </summary>
    /// <param name="node"></param>
    /// <param name="bCk"></param>
        private void SetTreeNodeStatus(TreeNode node, bool bCk)
        {
            // Setting Checked on a node already in the tree raises AfterCheck, so every node
            // changed here also passes through SetLayerTreeNode, which updates m_ckLayerId.
            node.Checked = bCk;
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode tmpNode in node.Nodes)
                {
                    SetTreeNodeStatus(tmpNode, bCk);
                }
            }
        }

        /// <summary>
        /// Entries are created only in CreateTreeNode and are later only overwritten, so the keys
        /// are the positive ids of the layers in the tree.
        /// </summary>
        public Dictionary<int, bool> m_ckLayerId;
        /// <summary>
        /// 全部图层选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckSelectAllLayers_CheckedChanged(object sender, EventArgs e)
        {
            bool bCk = this.ckSelectAllLayers.Checked;
            // The keys are copied first because writing values while enumerating Keys would throw.
            int[] keys = m_ckLayerId.Keys.ToArray<int>();
            for (int i = 0; i < keys.Length; i++)
            {
                m_ckLayerId[keys[i]] = bCk;
            }
            // The tree walk raises AfterCheck for each node, which writes the same values into the
            // dictionary again.
            foreach (TreeNode node1 in m_tvLayers.Nodes)
            {
                SetTreeNodeStatus(node1, bCk);
            }
        }

        private void m_tvLayers_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// 设置树节点状态
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="bck"></param>
        private void SetLayerTreeNode(TreeNode rootNode, bool bck)
        {
            if(rootNode.Nodes.Count == 0)
            {
                int iLayerId = Convert.ToInt32(rootNode.Tag);
                if (rootNode.Checked != bck)
                {
                    rootNode.Checked = bck;
                }

                if (iLayerId > 0)
                    m_ckLayerId[iLayerId] = bck;
            }
            else
            {
                foreach (TreeNode node in rootNode.Nodes)
                {
                    int iLayerId = Convert.ToInt32(node.Tag);
                    // Children already in the target state are skipped along with their subtrees.
                    // Setting Checked also raises AfterCheck for that child, which runs this
                    // method on it again. Example: checking group G that holds A (id 3) and group
                    // B (id 0) with C (id 5) inside checks A and sets entry 3, then checks B and
                    // recurses, which checks C and sets entry 5.
                    if (node.Checked != bck)
                    {
                        node.Checked = bck;
                        if (iLayerId > 0)
                            m_ckLayerId[iLayerId] = bck;
                        else
                            SetLayerTreeNode(node, bck);
                    }                    
                }
            }
        }

        private void m_tvLayers_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // This runs after the change, so e.Node.Checked already holds the new state that is
            // pushed down the tree.
            SetLayerTreeNode(e.Node, e.Node.Checked);
        }

        private void DlgAddColor_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // e.Cancel is left unset, so the form goes on with its default help-button handling
            // after the message is logged.
            MapUtil.LogMessage("该功能是将要素的颜色属性写入到属性表中，\r\n导出的shp文件再导入奥维的时候会解析到这些特殊字段，\r\n达到保留颜色属性的目的。", 1);
        }
    }
}
