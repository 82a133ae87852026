/*
 * Static helpers that move point data between ArcMap and Omap map signs. AddTextToMap draws a text
 * label on the map. GetOmapSign wraps a point feature as a sign node for the object tree.
 * CretatOmapSign and SendPointToOmap build a fixed-icon sign from a point, and SendPointToOmap
 * also sends it. CreatePoint and AddPointsToLayer go the other way and write received signs into
 * point feature classes. AddPointsToLayer first writes each sign into a layer IdManager resolves
 * from its Omap id. It then writes the remaining signs into layers created per parent-group name.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using System.Drawing;
using ESRI.ArcGIS.DataSourcesGDB;
using stdole;

using OmapCLI;
using VelveNix.Utils;

namespace VelveNix
{
    class SignUtil
    {
        /// <summary>
        /// Adds a bold text element at (x, y) in the map's units, with the given font size, which
        /// defaults to 20. A null colour is replaced by a new RgbColorClass with Red set to 255.
        /// Only the graphics draw phase is refreshed afterwards.
        /// </summary>
        public static void AddTextToMap(IMap map, string textName, double x, double y,int iSize = 20,IRgbColor rgbColor = null)
        {
            IGraphicsContainer pGraphicsContainer = map as IGraphicsContainer;

            IActiveView pActiveView = map as IActiveView;
            //create an instance of a text element and assign it an ESRI symbol and geometry, then add it to an IGraphicsContainer
            ITextElement textElement = new TextElementClass();
            //create the ESRI symbol

             IFontDisp font = new StdFont() as IFontDisp;
            font.Bold = true;
            font.Name = "宋体";
            font.Size = (decimal)iSize;
            if (rgbColor == null)
            {
                rgbColor = new RgbColorClass();
                rgbColor.Red = 255;
            }  
            IRgbColor color = rgbColor;
            ITextSymbol textSymbol = new TextSymbolClass();
            textSymbol.Color = color;
            textSymbol.Font = font;
            //create the ESRI text element and charge it with the text symbol and the text that we need

            textElement.Text = textName;
            textElement.Symbol = textSymbol;

            //create a point :the text position since the text element need a geo
            IPoint point = new PointClass();
            point.X = x;
            point.Y = y;

            //add the text as IElement in the graphics container

            IElement element = (IElement)textElement;
            element.Geometry = point;

            pGraphicsContainer.AddElement(element, 0);
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// Returns the point's own ID unchanged.
        /// </summary>
        public static int GetPointIdAware(IPoint point)
        {
            int idAware = point.ID;

            return idAware;
        }

        /// <summary>
        /// Turns a point feature into a map-sign tree node. ShapeCopy is read, so the feature's
        /// shape is not touched. A shape that is not a point returns null. Field values come from
        /// FieldUtil first, and then lng and lat are set from X and Y.
        /// </summary>
        public static tagOApiObjTree GetOmapSign(IFeature pFeature,  int idLayer)
        {
            IPoint pntTemp = pFeature.ShapeCopy as IPoint;
            if (pntTemp == null)
            {
                return null;
            }
            tagOApiMapSign pSign = new tagOApiMapSign();
            pSign.idLayer = idLayer;
            pSign.bRealLl = GlobalValue.bRealLl;
            FieldUtil.SetOmapFeatureField(pFeature, ref pSign);

            pSign.lat = pntTemp.Y;
            pSign.lng = pntTemp.X;
            tagOApiObjTree pTreetemp = new tagOApiObjTree();
            pTreetemp.iObjType = (int)OApiCLI.tagOApiType.OApiObj.OAT_MapSign;
            // Coverage annotation features are adjusted by AnnotationUtil after the coordinates
            // are set, so that step sees the filled sign.
            if (pFeature.FeatureType == esriFeatureType.esriFTCoverageAnnotation)
            {
                AnnotationUtil.UpdateCorvert(pFeature, pSign);
            }
            pTreetemp.pSign = pSign;
            return pTreetemp;
        }

        /// <summary>
        /// Builds a sign with icon 4 and the bRealLl flag set to 0. The point's Z is cast to int
        /// for iAltitude, so for example a Z of 12.9 becomes 12.
        /// </summary>
        public static tagOApiMapSign CretatOmapSign(IPoint point)
        {
            tagOApiMapSign sdkSign = new tagOApiMapSign() {
                pic = { iSignPic = 4 },
                bRealLl = 0,   // 使用百度或谷歌地图坐标系统这个赋为0，使用火星或者二维坐标系统这个赋为1
                iAltitude = (int)point.Z,
                lng = point.X,
                lat = point.Y,
                strName = "testName",
                pstrComment = "test Comment"
            };
            return sdkSign;
        }

        /// <summary>
        /// Builds the same kind of sign as CretatOmapSign and sends it with SetOmapObject,
        /// returning that call's result. A negative point ID is sent as 0, for example -1 becomes
        /// 0, so the uint cast never wraps.
        /// </summary>
        public static long SendPointToOmap(IPoint point)
        {
            tagOApiMapSign sdkSign = new tagOApiMapSign();
            sdkSign.pic.iSignPic = 4;   // 0-6逐次 设置图标为(圆，五角星，三角形，倒三角，方，菱形，H图标)
            sdkSign.bRealLl = 0;   // 使用百度或谷歌地图坐标系统这个赋为0，使用火星或者二维坐标系统这个赋为1
            sdkSign.iAltitude = (int)point.Z;
            sdkSign.lng = point.X;
            sdkSign.lat = point.Y;
            sdkSign.strName = "testName";
            sdkSign.pstrComment = "test Comment";
            return OmapOperation.SetOmapObject((uint)(point.ID < 0 ? 0 : point.ID), sdkSign, 0, 0);
        }

        /// <summary>
        /// Converts a sign back into a point: lng becomes X, lat becomes Y, and Z is always 0.
        /// </summary>
        public static IPoint CreatePoint(tagOApiMapSign pPoint)
        {
            PointClass point = new PointClass();
            point.X = pPoint.lng;
            point.Y = pPoint.lat;
            point.Z = 0;
            return point;
        }

        /// <summary>
        /// Writes signs as point features in two passes. Returns false on the first failure it
        /// logs, and true otherwise. The first pass handles signs that IdManager maps to an
        /// existing layer. The second pass handles the rest by creating or finding a layer named
        /// after each sign's parent group. Each created feature's OID and layer id are written back
        /// into its sign.
        /// </summary>
        public static bool AddPointsToLayer(tagOApiMapSign[] pPoints)
        {
            FieldEditControl control = null;
            IFeature pFeaturetemp = null;
             ILayer pLayerTemplate = null;
             IFeatureLayer pFlayer = null;
            IFeatureClass pFClsTemp = null;

            List<tagOApiMapSign> lstSign = new List<tagOApiMapSign>();
            for (int i = 0; i < pPoints.Length; i++)
            {
                try
                {
                    pFeaturetemp = null;
                    ILayer pLayerBak = pLayerTemplate;
                    // If IdManager cannot resolve this Omap id, the sign is set aside for the
                    // second pass. When it succeeds, pLayerTemplate is replaced through the ref
                    // argument.
                    if( IdManager.GetIdManagerInstance(false).DealByOmapId(pPoints[i].idObj,ref pLayerTemplate) == false )
                    {
                        lstSign.Add(pPoints[i]);
                        continue;
                    }
                    StatusBarUtil.StepProgressor();

                    IPoint pTempPoint = CreatePoint(pPoints[i]);
                    pFlayer = pLayerTemplate as IFeatureLayer;
                    pFClsTemp = pFlayer.FeatureClass;

                    // Only point feature classes receive the sign. Other shape types are passed
                    // over with nothing written.
                    if (pFClsTemp.ShapeType == esriGeometryType.esriGeometryPoint)
                    {

                        // A FieldEditControl is created only when the target layer changes from
                        // the previous sign. Consecutive signs for the same layer share one
                        // control.
                        if(pLayerTemplate != pLayerBak )
                        {
                            if (pLayerBak != null &&control != null )
                            {
                                control.Dispose();
                                control = null;
                            }
                            control = new FieldEditControl(pFlayer,true);
                        }

                        pFeaturetemp = pFClsTemp.CreateFeature();
                        pFeaturetemp.Shape = pTempPoint;
                        pPoints[i].idGis = pFeaturetemp.OID;
                        pPoints[i].idLayer = LayerUtil.GetLayerId(pLayerTemplate);
                        FieldUtil.UpdateFeatureField(pFeaturetemp, pPoints[i]);
                        pFeaturetemp.Store();
                    }
                }
                catch (Exception e)
                {
                    // On error, the control is disposed and a feature already created for this
                    // sign is deleted. The method then returns false without processing the
                    // remaining signs.
                    if (control != null)
                    {
                        control.Dispose();
                        control = null;
                    }
                    if (pFeaturetemp != null)
                    {
                        pFeaturetemp.Delete();
                    }
                    MapUtil.LogMessage("AddPointsToLayer Err:" + e.ToString(), 2);
                    return false;
                }
            }

             if (control != null)
             {
                 control.Dispose();
                 control = null;
             }

            if (lstSign.Count == 0)
            {
                return true;
            }
            bool newgroup = false;
            // The parent group layer for map signs is looked up before the second pass. newgroup
            // comes back through ref and is passed on to the first CreateLayer call.
            IGroupLayer searchParent = GroupUtil.GetGroupLayer((int)OApiCLI.tagOApiType.OApiObj.OAT_MapSign, ref newgroup, false);
            pLayerTemplate = null;

            for (int i = 0; i < lstSign.Count; i++)
            {
                string strGroupName = null;
                try
                {
                    ILayer pLayerBak = pLayerTemplate;
                    strGroupName = GroupUtil.GetGroupName(lstSign[i].idParent);
                    // Group names already recorded as invalid are skipped without trying to create
                    // a layer.
                    if (FeatureUtil.FindInvalidFolderName(strGroupName))
                    {
                        continue;
                    }
                    if (FeatureUtil.FindInvalidFolderName(strGroupName))
                    {
                        continue;
                    }
                    pLayerTemplate = LayerUtil.CreateLayer((int)OApiCLI.tagOApiType.OApiObj.OAT_MapSign, searchParent, newgroup, strGroupName, lstSign[i].idObj, false);
                    if (pLayerTemplate == null)
                    {
                        // If layer creation fails and the folder name is flagged invalid, the name
                        // is recorded so later signs with the same parent group are skipped. The
                        // sign is then passed over.
                        if (FeatureUtil.m_bFolderNameValid == false)
                        {
                            FeatureUtil.UpdateMapInvalidFolderName(strGroupName);
                        }
                        continue;
                    }
                    // Cleared after the first successful creation, so later CreateLayer calls get
                    // false.
                    newgroup = false;
                    if (pLayerTemplate == null)
                    {
                        string strinfo = "[" + strGroupName + "]命名不符合GIS规范,\n(规则：以英文或汉字、数字和下划线组成，但不能以数字开头，且不能包含其他特殊字符)\n创建图层失败！";
                        if (MapUtil.GetIMap().LayerCount == 0)
                            strinfo = "创建图层失败！\n请先打开一个工作空间.";
                        MapUtil.LogMessage(strinfo, 1);
                        return false;
                    }


                    pFlayer = pLayerTemplate as IFeatureLayer;
                    // Unlike the first pass, the control is also recreated whenever it is null,
                    // for example after a caught error disposed it.
                    if (pLayerTemplate != pLayerBak || control == null)
                    {
                        if (control != null)
                        {
                            control.Dispose();
                            control = null;
                        }
                        control = new FieldEditControl(pFlayer,true);
                    }
                    StatusBarUtil.StepProgressor();

                    pFClsTemp = pFlayer.FeatureClass;

                    IPoint pTempPoint = CreatePoint(lstSign[i]);
                    pFeaturetemp = pFClsTemp.CreateFeature();
                    pFeaturetemp.Shape = pTempPoint;
                    lstSign[i].idGis = pFeaturetemp.OID;
                    lstSign[i].idLayer = LayerUtil.GetLayerId(pLayerTemplate);
                    FieldUtil.UpdateFeatureField(pFeaturetemp, lstSign[i]);
                    pFeaturetemp.Store();
                }
                catch (Exception e1)
                {
                    if (control != null)
                    {
                        control.Dispose();
                        control = null;
                    }
                    // An error tied to an invalid folder name only records the name and moves on
                    // to the next sign. Any other error is logged and stops the method with false.
                    if (FeatureUtil.m_bFolderNameValid == false)
                    {
                        FeatureUtil.UpdateMapInvalidFolderName(strGroupName);
                    }
                    else
                    {
                        MapUtil.LogMessage("AddPointsToLayer(new) Err:" + e1.ToString(), 2);
                        return false;
                    }
                }
            }
            if (control != null)
            {
                control.Dispose();
                control = null;
            }
            return true;
        }

    }


}
