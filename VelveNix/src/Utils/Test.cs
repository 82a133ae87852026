/*
 * Test helpers that drive the GIS map and the application bridge directly. testSend walks every
 * layer of the current map and builds an object tree: a root named after the map, then one group
 * per layer. It streams each feature layer's objects into that layer's group. It then hands the
 * whole tree to OmapOperation once. The other helpers add layers from a dataset name, restyle the
 * first layer with picture markers, or pass signs, tracks and shapes to the layer utilities.
 */
using System;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using OmapCLI;
using VelveNix.Utils;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Catalog;

namespace VelveNix.Utils
{
    class Test
    {
        public static void CreateLayerFromGeodatabaseName(IMap pMap,IName pName)
        {
            ILayerFactoryHelper pLyrFactory = new LayerFactoryHelperClass();
            // One name can yield several layers, so all of them are added in enumeration order;
            // Reset places the enumerator before the first layer, and Next returns null when none
            // remain.
            IEnumLayer pLyrs = pLyrFactory.CreateLayersFromName(pName);
            pLyrs.Reset();
            ILayer pLyr = pLyrs.Next();
            while (pLyr != null)
            {
                pMap.AddLayer(pLyr);
                pLyr = pLyrs.Next();
            }
            
        }
        public static void testAddObj()
        {
        }

        public static void testIcon()
        {
            IUniqueValueRenderer pSymbolRender = new UniqueValueRendererClass();
            // A single field drives the renderer, and values are matched as strings, so the four
            // symbols apply to features whose Name is "1" to "4".
            pSymbolRender.FieldCount = 1;
            pSymbolRender.set_Field(0, "Name");

            for (int i = 0; i < 4; i++)
            {
                UniqueValueInfo pUV = new UniqueValueInfoClass();
                string fsym = ((i + 1).ToString());
                pUV.Value = fsym;

                IPictureMarkerSymbol msym = new PictureMarkerSymbolClass();
                msym.XOffset = 0;
                msym.YOffset = 0;
                IColor pColor = null;

                string errmsg = null;
                // D4 pads the number to four digits, so i = 0 loads 0001_32.png and i = 3 loads
                // 0004_32.png.
                string iconfile = string.Format("C:\\Code\\Source\\VelveNix\\VelveNix\\Images\\{0:D4}_32.png", (i + 1));
                try
                {
                    msym.CreateMarkerSymbolFromFile(esriIPictureType.esriIPicturePNG, iconfile);
                    msym.Size = 16;

                    IRgbColor pRGB = new RgbColorClass();
                    pRGB.Red = 255;
                    pRGB.Green = 255;
                    pRGB.Blue = 255;
                    pColor = pRGB;
                    msym.BitmapTransparencyColor = pColor;
                }
                catch (Exception eror)
                {
                    // A load failure is only logged; the marker is still added below, just without
                    // a picture.
                    errmsg = "testIcon Err:" + eror.ToString();
                    MapUtil.LogMessage(errmsg, 2);
                }

                pSymbolRender.AddValue(fsym, fsym, msym as ISymbol);
            }

            //设定渲染器
            IMap pMap = MapUtil.GetIMap();
            (pMap.get_Layer(0) as IGeoFeatureLayer).Renderer = pSymbolRender as IFeatureRenderer;
            MapUtil.RefreshView();
        }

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

        
        public static void testSend() {
		    IMap pMap = MapUtil.GetIMap();
		    OmapCLI.tagOApiObjTree pTreeRoot = GroupUtil.CreateGroup(pMap.Name, pMap.LayerCount, 0, 0);
		    OmapCLI.tagOApiObjTree pTreeCurrent = pTreeRoot;
		    var pFeatSel = pMap.FeatureSelection;

		    for (int i = 0; i < pMap.LayerCount; i++) {
			    var pLyr = pMap.get_Layer(i);
			    int nFeatureSum = (int)LayerUtil.GetFeatureCnt(pLyr);
			    var pTreeGroup = GroupUtil.CreateGroup(pLyr.Name, nFeatureSum, 0, 0);
			    // Groups form a sibling chain in layer order: with three layers, root.pChild = g0,
			    // g0.pNext = g1 and g1.pNext = g2.
			    if (pTreeRoot.pChild == null) {
				    pTreeRoot.pChild = pTreeGroup;
				    pTreeCurrent = pTreeGroup;
			    } else {
				    pTreeCurrent.pNext = pTreeGroup;
				    pTreeCurrent = pTreeGroup;
			    }
			    // The group is linked before these checks, so empty layers, group layers and
			    // non-feature layers still appear in the tree, only without objects.
			    if (nFeatureSum == 0) {
				    continue;
			    }
			    if (pLyr is IGroupLayer)
				    continue;
			    if (!(pLyr is IFeatureLayer)) {
				    continue;
			    }
			    var pFeatureLayer = pLyr as IFeatureLayer;
			    var nLayerType = pFeatureLayer.DataSourceType;
			    var pInfo = pFeatureLayer.GetType();
                    var bVisible = pFeatureLayer.Visible;
                    var bValid = pFeatureLayer.Valid;
                    var bSelectable = pFeatureLayer.Selectable;
			    int iClassId = pFeatureLayer.FeatureClass.FeatureClassID;
			    var pFeatureCursor = LayerUtil.GetFeatureCursor(pLyr);
			    GeometryUtil.SendObjectsToOmap(pFeatureCursor, ref pTreeGroup, iClassId, ref nFeatureSum, 
				    100, null, null);
                    // SendObjectsToOmap takes nFeatureSum by ref, and the group's child count is
                    // set from the value it leaves there.
                    pTreeGroup.pGroup.nChild = nFeatureSum;
		    }
		    OmapOperation.SetOmapSelObjectTree(pTreeRoot, 0);
	    }
    }
}
