/*
 * Converts between ArcGIS point features and OmapCLI sign structures, and writes incoming signs
 * into feature layers. GetOmapSign and SendPointToOmap turn a point or point feature into a
 * tagOApiMapSign, taking X as lng and Y as lat; CreatePoint does the reverse. AddPointsToLayer
 * works in two passes. First, signs whose idObj IdManager places in an existing layer are written
 * there. Then the remaining signs go to layers created under the group layer for SignObjType. In
 * both passes one FieldEditControl stays open per target layer and is disposed when the layer
 * changes, on error and at the end.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using VelveNix.Utils;
using stdole;
namespace VelveNix
{
   class SignUtil
    {
        /// <summary>
        /// Object type code written into tagOApiObjTree.iObjType and passed to GroupUtil and
        /// LayerUtil when sign layers are looked up or created.
        /// </summary>
        private const int SignObjType = 7;

        /// <summary>
        /// 添加文本到图形
        /// </summary>
        /// <param name="map"></param>
        public static void AddTextToMap(IMap map, string textName, double x, double y, int iSize = 20, IRgbColor rgbColor = null)
        {
            // The same map object is used through two interfaces: the container receives the
            // element and the view is refreshed afterwards.
            IGraphicsContainer graphicsContainer = map as IGraphicsContainer;
            IActiveView activeView = map as IActiveView;

            // Create the IElement for the text
            ITextElement textElement = new TextElementClass();
            IPoint point;
            point = new PointClass();

            IElement element;
            element = (IElement)textElement; // Explicit Cast

            //创建字体对象
            IFontDisp iFontDisp = new StdFontClass() as IFontDisp;
            // Text is bold in the 宋体 font, at the size given by iSize (20 unless the caller passes
            // another value).
            iFontDisp.Bold = true;
            iFontDisp.Name = "宋体";
            iFontDisp.Size = iSize;

            //创建颜色对象
            if (rgbColor == null)
            {
                // With no colour given, a new colour gets Red set to 255 and keeps its other
                // channels at their defaults.
                rgbColor = new RgbColorClass();
                rgbColor.Red = 255;
            }

            IRgbColor pColor = rgbColor;

            ITextSymbol textSymbol;
            textSymbol = new TextSymbolClass();
            textSymbol.Color = pColor;
            textSymbol.Font = iFontDisp;
      
            // Set the properties of the text element
            textElement.Text = textName;
            textElement.Symbol = textSymbol;

            // Set the geometry of the element and add it to the graphics container
            point.X = x;
            point.Y = y;
            element.Geometry = point;
            // The second argument of AddElement is the z-order, here 0.
            graphicsContainer.AddElement(element, 0);

            // Only the graphics draw phase is redrawn, and over the whole view, because no data or
            // envelope is passed.
            activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }


        /// <summary>
        /// 设置点的编号
        /// </summary>
        /// <param name="point"></param>
        /// <param name="Id"></param>
        public static IGeometry SetPointIdAware(IPoint point, int Id)
        {
            // Turning PointIDAware on makes the geometry keep its ID. The point object itself is
            // changed and returned, so the caller's point carries Id afterwards.
            IPointIDAware pIPointIdAwear = point as IPointIDAware;
            pIPointIdAwear.PointIDAware = true;  //true:点具有编号
            point.ID = Id;    //编号可以自己确定，也可根据数据库中点的编号而定
            return point;

        }
        public static int GetPointIdAware(IPoint point)
        {
            // Returns the ID as stored, without checking whether PointIDAware was turned on.
            int id = point.ID;
            return id;
        }
        public static OmapCLI.tagOApiObjTree GetOmapSign(IFeature pFeature, int idLayer)
        {
            // ShapeCopy gives a copy, so the feature's own shape is left alone. A shape that is
            // not a point makes the method return null.
            IGeometry pGeometry = pFeature.ShapeCopy;
            IPoint pPoint = pGeometry as IPoint;
            if (pPoint == null)
            {
                return null;
            }
            OmapCLI.tagOApiMapSign pSign = new OmapCLI.tagOApiMapSign();

            pSign.idLayer = idLayer;
            // bRealLl is taken from the global setting here, while SendPointToOmap and
            // CretatOmapSign set it to 0.
            pSign.bRealLl = GlobalValue.bRealLl; 

            // 更新字段信息
            VelveNix.Utils.FieldUtil.SetOmapFeatureField(pFeature, ref pSign);

            // Y maps to lat and X maps to lng; CreatePoint uses the same mapping in reverse.
            pSign.lat = pPoint.Y;
            pSign.lng = pPoint.X;

            OmapCLI.tagOApiObjTree pObjTree = new OmapCLI.tagOApiObjTree();
            pObjTree.iObjType = SignObjType;
            // Coverage annotation features get an extra update of the sign through AnnotationUtil
            // before the sign is attached to the tree.
            if (pFeature.FeatureType == esriFeatureType.esriFTCoverageAnnotation)
            {
                AnnotationUtil.UpdateCorvert(pFeature, pSign);
            }
            pObjTree.pSign = pSign;

            return pObjTree;
        }

        /// <summary>
        /// Fills a sign with the same values as SendPointToOmap but returns it instead of sending
        /// it. The (int) cast of Z truncates toward zero, so 12.9 becomes 12.
        /// </summary>
        public static OmapCLI.tagOApiMapSign CretatOmapSign(IPoint point)
        {
            OmapCLI.tagOApiMapSign pointSend = new OmapCLI.tagOApiMapSign();
            pointSend.pic.iSignPic = 4;
            pointSend.bRealLl = 0;
            pointSend.iAltitude = (int)point.Z;

            pointSend.lng = point.X;
            pointSend.lat = point.Y;
            pointSend.strName = "testName";
            pointSend.pstrComment = "test Comment";
            return pointSend;
        }

        /// <summary>
        /// 根据传过来的ArcGIS IPoint参数创建SendPoint对象，发送到OmapWorkSpace;
        /// </summary>
        /// <param name="point"></param>
        public static long SendPointToOmap(IPoint point)
        {

            OmapCLI.tagOApiMapSign pointSend = new OmapCLI.tagOApiMapSign();
            pointSend.pic.iSignPic = 4;
            pointSend.bRealLl = 0;
            pointSend.iAltitude = (int)point.Z;

            pointSend.lng = point.X;
            pointSend.lat = point.Y;
            pointSend.strName = "testName";
            pointSend.pstrComment = "test Comment";
            // Negative IDs become 0 before the cast to uint: an ID of -1 gives 0, and an ID of 15
            // gives 15.
            uint idObj = (uint)(point.ID < 0 ? 0 : point.ID);

            // The result of SetOmapObject is returned unchanged.
            long a = OmapOperation.SetOmapObject(idObj, pointSend, 0, 0);
            return a;
        }

        public static IPoint CreatePoint(OmapCLI.tagOApiMapSign pPoint)
        {
            IPoint mPoint = new PointClass();
            mPoint.X = pPoint.lng;
            mPoint.Y = pPoint.lat;
            // Z is always set to 0, so no altitude is taken from the sign.
            mPoint.Z = 0;
            return mPoint;
        }

        /// <summary>
        /// Writes idGis and idLayer back into each stored element of pPoints and pNewPoints.
        /// Returns false on the first failure in the first pass. In the second pass it returns
        /// false on any failure not flagged as an invalid folder name. Otherwise it returns true,
        /// including for an empty array.
        /// </summary>
        public static bool AddPointsToLayer(OmapCLI.tagOApiMapSign[] pPoints)
        {
            FieldEditControl editControl = null;
            IFeature pfeature = null;

            ILayer pLayer = null;
            IFeatureLayer pfeeLaye = null;
            IFeatureClass pTarget = null;

            // Signs that IdManager does not place in an existing layer wait here for the second
            // pass.
            List<OmapCLI.tagOApiMapSign> pNewPoints = new List<OmapCLI.tagOApiMapSign>();

            for (int i = 0; i < pPoints.Length; i++)
            {
                try
                {
                    pfeature = null;
                    // oldLayer keeps the previous target, so a change of layer can be seen after
                    // DealByOmapId updates pLayer by ref.
                    ILayer oldLayer = pLayer;
                    bool finded = IdManager.GetIdManagerInstance().DealByOmapId(pPoints[i].idObj, ref pLayer);
                    if (finded)
                    {
                        StatusBarUtil.StepProgressor();
                        IPoint mPoint = CreatePoint(pPoints[i]);
                        pfeeLaye = pLayer as IFeatureLayer;
                        pTarget = pfeeLaye.FeatureClass;
                        // Only point feature classes take the sign. Otherwise the sign is skipped,
                        // and it is not added to the second pass either.
                        if (pTarget.ShapeType == esriGeometryType.esriGeometryPoint)
                        {
                            if (pLayer != oldLayer)
                            {
                                if (oldLayer != null && editControl != null)
                                {
                                    editControl.Dispose();
                                    editControl = null;
                                }
                                // One FieldEditControl serves every consecutive sign going to the
                                // same layer.
                                editControl = new FieldEditControl(pfeeLaye, true);
                            }
                            pfeature = pTarget.CreateFeature();
                            pfeature.Shape = mPoint;
                            // The OID and layer id are written into the caller's array element, so
                            // the caller learns where each sign was stored.
                            pPoints[i].idGis = pfeature.OID;
                            pPoints[i].idLayer = LayerUtil.GetLayerId(pLayer);
                            // Attributes are set before Store, so the single Store saves both
                            // shape and fields.
                            FieldUtil.UpdateFeatureField(pfeature, pPoints[i]);
                            pfeature.Store();
                        }
                    } 
                    else
                    {
                        pNewPoints.Add(pPoints[i]);
                    }
                }
                catch (Exception err)
                {
                    // On error the edit control is disposed and the most recently created feature
                    // is deleted before returning false.
                    if (editControl != null)
                    {
                        editControl.Dispose();
                        editControl = null;
                    }

                    if (pfeature != null)
                    {
                        pfeature.Delete();
                    }

                    string msg = "AddPointsToLayer Err:" + err.ToString();
                    MapUtil.LogMessage(msg, 2);
                    return false;
                }
            }

            if (editControl != null)
            {
                editControl.Dispose();
                editControl = null;
            }
            // When every sign found an existing layer, no group layer is fetched or created.
            if (pNewPoints.Count == 0)
            {
                return true;
            }


            bool bAddInvisibleLayer = false;
            // GroupUtil sets bAddInvisibleLayer by ref. It is passed to CreateLayer until a layer
            // is returned, then cleared, so later calls pass false.
            IGroupLayer pGroupLayer = VelveNix.Utils.GroupUtil.GetGroupLayer(SignObjType, ref  bAddInvisibleLayer );
            pLayer = null;
            for (int i = 0; i < pNewPoints.Count; i++)
            {
                string folderName = null;
                try
                {
                    ILayer oldLayer = pLayer;
                    // The folder name comes from the sign's idParent.
                    folderName = Utils.GroupUtil.GetGroupName(pNewPoints[i].idParent);

                    // Folder names that FindInvalidFolderName reports are skipped without creating
                    // a layer.
                    if (FeatureUtil.FindInvalidFolderName(folderName))
                    {
                        continue;
                    }

                    if (FeatureUtil.FindInvalidFolderName(folderName))
                    {
                        continue;
                    }

                    // A null layer skips the sign. If FeatureUtil has flagged the folder name as
                    // invalid, the name is passed to UpdateMapInvalidFolderName.
                    pLayer = LayerUtil.CreateLayer(SignObjType, pGroupLayer, bAddInvisibleLayer , folderName, pNewPoints[i].idObj, false);
                    if (pLayer == null)
                    {
                        if (FeatureUtil.m_bFolderNameValid == false)
                        {
                            FeatureUtil.UpdateMapInvalidFolderName(folderName);
                        }
                        continue;
                    }
                    bAddInvisibleLayer = false;

                    pfeeLaye = pLayer as IFeatureLayer;

                    // pLayer is reassigned for every sign, so the edit control is replaced only
                    // when the returned layer differs from the previous one or none is open.
                    if (pLayer != oldLayer || editControl == null)
                    {
                        if (editControl != null)
                        {
                            editControl.Dispose();
                            editControl = null;
                        }
                  
                        editControl = new FieldEditControl(pfeeLaye , true);
                    } 

                    StatusBarUtil.StepProgressor();
                    pTarget = pfeeLaye.FeatureClass;
                    IPoint mPoint = CreatePoint(pNewPoints[i]);

                    // 创建Feature
                    pfeature = pTarget.CreateFeature();
                    pfeature.Shape = mPoint;
                    // As in the first pass, the new OID and layer id are written back into the
                    // sign.
                    pNewPoints[i].idGis = pfeature.OID;
                    pNewPoints[i].idLayer = LayerUtil.GetLayerId(pLayer);

                    // 更新字段信息
                    FieldUtil.UpdateFeatureField(pfeature, pNewPoints[i]);
                    pfeature.Store();
                }
                catch ( Exception err )
                {
                    if (editControl != null)
                    {
                        editControl.Dispose();
                        editControl = null;
                    }

                    // A failure flagged as an invalid folder name records the name and moves on to
                    // the next sign. Any other failure is logged and ends the method with false.
                    if (FeatureUtil.m_bFolderNameValid == false)
                    {
                        FeatureUtil.UpdateMapInvalidFolderName(folderName);
                    }
                    else
                    {
                        string msg1 = "AddPointsToLayer(new) Err:" + err.ToString();
                        MapUtil.LogMessage(msg1, 2);
                        return false;
                    }
                }
            }

            // The edit control for the last layer is disposed once all signs are processed.
            if (editControl != null)
            {
                editControl.Dispose();
                editControl = null;
            }
            return true;
        }
    }
}
