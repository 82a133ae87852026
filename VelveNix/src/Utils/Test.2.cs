/*
 * Test helpers for the current map. They add the layers built from a geodatabase name, put a
 * picture-marker unique-value renderer on the first layer, and forward sign, track and shape
 * arrays to their utility classes. testSend walks the map's layers in order and chains one group
 * node per layer under a root node. For feature layers it fills the node with objects from a
 * feature cursor, then passes the finished tree to OmapOperation.
 */
using OmapCLI;
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;

namespace VelveNix.Utils
{
    class Test
    {

        /// <summary>
        /// 根据地理数据库的名称，自动生成对应的几个图层
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="pName"></param>
        public static void CreateLayerFromGeodatabaseName(IMap pMap, IName pName)
        {
            ILayerFactoryHelper pLayerFactoryHelper = new LayerFactoryHelperClass();
            // One name can yield several layers, and they are added in enumeration order. Reset
            // places the cursor before the first item, so Next starts from the beginning.
            IEnumLayer pEnumLayer = pLayerFactoryHelper.CreateLayersFromName(pName);
            pEnumLayer.Reset();
            ILayer pLayer = pEnumLayer.Next();
            while (pLayer != null)
            {
                pMap.AddLayer(pLayer);
                pLayer = pEnumLayer.Next();
            }
        }
        public static void testAddObj()
        {
        }

        /// <summary>
        /// 测试jzd图层加载图片
        /// </summary>
        public static void testIcon()
        {
            IUniqueValueRenderer pRenderer = new UniqueValueRenderer();
            // Only one field is used: features are matched on the string in their Name field.
            pRenderer.FieldCount = 1;
            pRenderer.set_Field(0, "Name");

            for (int i = 0; i < 4; i++)
            {
                UniqueValueInfo pInfo = new UniqueValueInfo();
                // Values run from "1" to "4", and the image file uses the same number padded to
                // four digits. For example, i = 0 gives value "1" and file 0001_32.png.
                pInfo.Value = (i + 1).ToString();
                IPictureMarkerSymbol pMarkSymbol = new PictureMarkerSymbol();
                pMarkSymbol.XOffset = 0;
                pMarkSymbol.YOffset = 0;
                string strImagePath = string.Format(@"C:\Code\Source\VelveNix\VelveNix\Images\{0:D4}_32.png", i + 1);
                // If loading the image throws, the size and transparency lines are skipped. The
                // error is logged at level 2 and the symbol is still added below.
                try
                {
                    pMarkSymbol.CreateMarkerSymbolFromFile(esriIPictureType.esriIPicturePNG,strImagePath);
                     
                     pMarkSymbol.Size = 16;
                     RgbColor color = new RgbColor();
                     color.Red = 255;
                     color.Green = 255;
                     color.Blue = 255;
                     IColor rgbColor = color;
                     // White pixels in the bitmap are drawn as transparent.
                     pMarkSymbol.BitmapTransparencyColor = rgbColor;
                }
                catch (Exception ex)
                {
                    MapUtil.LogMessage("testIcon Err:"+ex.ToString(),2);
                }
                // The value also serves as its label.
                pRenderer.AddValue(pInfo.Value, pInfo.Value, pMarkSymbol as ISymbol);
            }

            // If layer 0 is not a feature layer, the cast gives null and the renderer assignment
            // that follows throws.
            IGeoFeatureLayer pGeoFeatureLayer = MapUtil.GetIMap().get_Layer(0) as IGeoFeatureLayer;
            
            pGeoFeatureLayer.Renderer = pRenderer as IFeatureRenderer;
            MapUtil.RefreshView();
        }
        /// <summary>
        /// 辅助函数-发送标号点数据给Gis客户端
        /// </summary>
        /// <param name="pSigns">标号点数据数组</param>
        public static void testSendToGis(OmapCLI.tagOApiMapSign[] pSigns)
        {
            SignUtil.AddPointsToLayer(pSigns);
        }

        public static void testSendToGis(OmapCLI.tagOApiMapTrack[] pTracks)
        {
            TrackUtil.AddTracksToLayer(pTracks, false);
        }
        public static void testSendToGis(OmapCLI.tagOApiMapShape[] pShapes)
        {
            ShapeUtil.AddShapesToLayer(pShapes);
        }
        /// <summary>
        /// 发送地图数据给OMAP GIS客户端
        /// </summary>
        public static void testSend()
        {
            //获取当前地图文档
            IMap pMap = MapUtil.GetIMap();
            //创建跟节点
            tagOApiObjTree node = GroupUtil.CreateGroup(pMap.Name, pMap.LayerCount, 0, 0);
            // nodeChild always points at the last node linked, so each new layer node is appended
            // after it and layer order is kept.
            tagOApiObjTree nodeChild = node;
            ISelection FeatureSelection = pMap.FeatureSelection;
            //遍历当前地图文档的各子节点
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer layer = pMap.get_Layer(i);
                // The feature count becomes the node's initial child count.
                int id = LayerUtil.GetFeatureCnt(layer);
                tagOApiObjTree nodeTemp = GroupUtil.CreateGroup(layer.Name, id, 0, 0);
                // The first layer node becomes the root's pChild. Each later node hangs off the
                // previous node's pNext.
                if (node.pChild == null)
                {
                    node.pChild = nodeTemp;
                    nodeChild = nodeTemp;
                }
                else
                {
                    nodeChild.pNext = nodeTemp;
                    nodeChild = nodeTemp;
                }
                // Nodes are linked before these checks. Empty, group and non-feature layers still
                // appear in the tree, only without objects.
                if (id == 0 || layer is IGroupLayer)
                    continue;
                if (!(layer is IFeatureLayer))
                    continue;
                IFeatureLayer featureLayer = layer as IFeatureLayer;
                int esriType = featureLayer.DataSourceType;
                var obj = layer.GetType();
                bool visible = featureLayer.Visible;
                bool valid = featureLayer.Valid;
                bool select = featureLayer.Selectable;
                int nLayID = featureLayer.FeatureClass.FeatureClassID;
                // id is passed by ref, so nChild gets the value SendObjectsToOmap leaves in it
                // rather than the count read earlier.
                GeometryUtil.SendObjectsToOmap(LayerUtil.GetFeatureCursor(layer), ref nodeTemp, nLayID,ref id,100,null,null);
                nodeTemp.pGroup.nChild = id;
            }
            // The tree is sent only once, after every layer has been processed.
            OmapOperation.SetOmapSelObjectTree(node, 0);
        }
    }
}
