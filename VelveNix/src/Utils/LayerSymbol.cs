/*
 * Works with ArcObjects style galleries and renderers. The instance methods add a marker item
 * through the document's style gallery, or list the marker items of a newly registered style file.
 * The static reader renames the marker items of a given style file and then releases its COM
 * objects. test inspects a layer's renderer and passes a simple renderer's point symbol to
 * DescribeMarkerSymbol, which recurses through multi-layer marker symbols. NodeField pairs a field
 * name with a selection flag.
 */
using System.Collections.Generic;

using ESRI.ArcGIS.Framework;                    //提供包括symbol在内的载入数据接口，包括IApplication
using ESRI.ArcGIS.ArcMapUI;                     //提供ArcMapUI的集合，包括是MxDocument
using ESRI.ArcGIS.Display;                      //提供对Symbol（ISymbol）的操作
using ESRI.ArcGIS.Geometry;                     //提供esriGeometryType
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using Newtonsoft.Json;

namespace VelveNix.Utils
{
	/*设置Style文件入口函数
	 * 
	 * 	1、根据Style和Symbol，造就出一个可用的ESRI Symbol
	 * 	
	 * */
	class LayerSymbol
	{
		/*ESRI提供的SymbolProprty类，一般用来管理图层的Symbol*/
		public SymbolProperty pSymbolProperty;

		/*同时管理多个图层的Symbol*/
		public Dictionary<string, SymbolProperty> dicSymbolProperty;/*<string用LayerName作Key，Symbol存Value>*/

		public List<string> listField;

		public List<int> listFieldIndex;

		/*唯一值渲染器连接多个字段值的分隔符*/
		public string strFieldDelimiter;

		/// <summary>
		/// Leaves every collection null, so callers must create them before adding to them;
		/// listFieldIndex is not set here but, as a field, also starts null.
		/// </summary>
		public LayerSymbol()
		{
			pSymbolProperty = null;
			dicSymbolProperty = null;
			listField = null;
		}

		/*测试并认识Style储存结构*/
		public void testDocStyle()
		{
			/*获得MxDocument接口*/
			MxDocument pMxDocument = ArcMap.Application.Document as MxDocument;

			/*获得IStyleGallery*/
			IStyleGallery pStyleGallery = pMxDocument.StyleGallery;

			/*获得IStyleGalleryStorage接口*/
			IStyleGalleryStorage pStyleGalleryStorage = pStyleGallery as IStyleGalleryStorage;

			/*自定义Style路径*/
			string strPath = "C:\\Users\\demo\\Desktop\\test\\test2.style";

			/*自定义符号的路径*/
			string strClass = "Marker Symbols";

			/*指定保存自定义Symbol的路径*/
			pStyleGalleryStorage.TargetFile = strPath;

			/*将所有Symbol列表，显示出来*/
			IEnumStyleGalleryItem pEnumStyleGalleryItem = pStyleGallery.get_Items(strClass, strPath, "");

			/*创建Item*/
			IStyleGalleryItem pStyleGalleryItem = new StyleGalleryItemClass();
			// The item is named and given a simple marker symbol, then added through AddItem; the
			// style set as TargetFile above receives it rather than the enumerated file.
			pStyleGalleryItem.Name = "yellow11";

			/*创建Symbol黄色点*/
			ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
			pSimpleMarkerSymbol.Color = SymbolUtil.GetRgbColor(0, 255, 255);

			/*赋值item*/
			pStyleGalleryItem.Item = pSimpleMarkerSymbol;

			/*保存至默认当前地图文档*/
			pStyleGallery.AddItem(pStyleGalleryItem);
		}

		/*测试ESRI提供的关于StyleGallary的方法，从系统原有样式添加到自定义文档*/
		public void testStyleGallery()
		{
			/*创建一个StylGallary*/
			IStyleGallery pStyleGallery = new StyleGalleryClass();

			/*创建一个StyleGalleryStorage用于存放*/
			IStyleGalleryStorage pStyleGalleryStorage = pStyleGallery as IStyleGalleryStorage;

			/*获取存放Sytle集的存储空间的文件目录*/
			string strOpenPath = pStyleGalleryStorage.DefaultStylePath;

			/*重新开一条存放文件的路径*/
			string strAddPath = strOpenPath + "test2.style";//创造一个新的存储文件

			// The new file must be registered with AddFile before get_Items can list its Marker
			// Symbols class by this path.
			pStyleGalleryStorage.AddFile(strAddPath);

			/*设置Item的名称，这个Item名称*/
			string strClass = "Marker Symbols";

			/*获得当前有的class，返回IEnumStyleGalleryItem用于接受*/
			IEnumStyleGalleryItem pEnumStyleGalleryItem = pStyleGallery.get_Items(strClass, strAddPath, "");

			IStyleGalleryItem pStyleGalleryItem = null;
			System.Collections.ArrayList arrListGallery = new System.Collections.ArrayList();
			// Next returns null after the last item, so the assignment inside the condition both
			// advances and ends the loop; an empty class leaves the list empty and count at 0.
			while ((pStyleGalleryItem = pEnumStyleGalleryItem.Next()) != null)
			{
				arrListGallery.Add(pStyleGalleryItem.Name);
			}
			int count = arrListGallery.Count;
		}

		/*测试ESRI关于StyleGallery类提供的关于读取文件的方法*/
		public static void ReadStyleServer()
		{
			IStyleGallery pStyleGallery = new StyleGalleryClass();
			IStyleGalleryStorage pStyleGalleryStorage = pStyleGallery as IStyleGalleryStorage;
			string strTempPath = @"C:\Users\demo\Desktop\test\";
			string strTempFilePath = strTempPath + "temp.style";

			/*创造文件，但是最终存储需要TargetFile，用于将此文件存储至新建的TargetFile*/
			string strAddPath = @"C:\Users\demo\Desktop\Style\土地利用总体规划图.style";
			pStyleGalleryStorage.AddFile(strAddPath);
			// TargetFile points at a separate temp style, so any writes go there and not into the
			// source file added above.
			pStyleGalleryStorage.TargetFile = strTempFilePath;

			IEnumStyleGalleryItem enumIStyleGalleryItem = pStyleGallery.get_Items("Marker Symbols", strAddPath, "");
			// Reset puts the enumerator before the first item, so Next returns the first marker
			// symbol; a file with none gives null and skips the loop.
			enumIStyleGalleryItem.Reset();
			IStyleGalleryItem styleGalleryItem = enumIStyleGalleryItem.Next();
			int i = 0;
			try
			{
				while (styleGalleryItem != null)
				{
					string str = styleGalleryItem.Name;
					// With i at 0 throughout the loop, each name gains a trailing 0, for example
					// "Park" becomes "Park0".
					styleGalleryItem.Name = str + i;
					pStyleGallery.UpdateItem(styleGalleryItem);
					var symbolType = styleGalleryItem.Item.GetType();
					styleGalleryItem = enumIStyleGalleryItem.Next();
				}
			}
			catch (COMException exception)
			{
				string strErr = "ReadStyleServer Err:" + exception.Message + exception.ErrorCode;
				MapUtil.LogMessage(strErr, 2); //记录日志
			}
			finally
			{
				// Both COM objects are released whether or not enumeration failed, so neither
				// reference may be used after this point.
				Marshal.ReleaseComObject(enumIStyleGalleryItem);
				Marshal.ReleaseComObject(pStyleGallery);
			}
		}


		//枚举符号的信息

		private void DescribeMarkerSymbol(ISymbol pSymbol)
		{
			// The first interface the symbol matches decides the branch; a null symbol matches
			// none and falls through to the message box.
			if (pSymbol is ISimpleMarkerSymbol)
			{
				ISimpleMarkerSymbol pSimpleMarkerSymbol = pSymbol as ISimpleMarkerSymbol;
				var color = pSimpleMarkerSymbol.Color;
				var style = pSimpleMarkerSymbol.Style;
			}
			else if (pSymbol is IArrowMarkerSymbol)
			{
				IArrowMarkerSymbol pArrowMarkerSymbol = pSymbol as IArrowMarkerSymbol;
				var color = pArrowMarkerSymbol.Color;
				var style = pArrowMarkerSymbol.Style;
			}
			else if (pSymbol is ICharacterMarkerSymbol)
			{
				ICharacterMarkerSymbol pCharacterMarkerSymbol = pSymbol as ICharacterMarkerSymbol;
				var color = pCharacterMarkerSymbol.Color;
			}
			else if (pSymbol is IPictureMarkerSymbol)
			{
				IPictureMarkerSymbol pPictureMarkerSymbol = pSymbol as IPictureMarkerSymbol;
				var color = pPictureMarkerSymbol.Color;
			}
			else if (pSymbol is IMultiLayerMarkerSymbol)
			{
				IMultiLayerMarkerSymbol pMultiLayerMarkerSymbol = pSymbol as IMultiLayerMarkerSymbol;
				// Each layer of a multi-layer symbol is described recursively, depth first, so an
				// unrecognised inner layer shows its own message box before the outer color is
				// read.
				for (int i = 0; i < pMultiLayerMarkerSymbol.LayerCount; i++)
				{
					DescribeMarkerSymbol(pMultiLayerMarkerSymbol.get_Layer(i) as ISymbol);
				}
				var color = pMultiLayerMarkerSymbol.Color;
			}
			else
			{
				//不做过多考虑
				MessageBox.Show("未知Symbol", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/*测试输出系统的Symbol参数*/
		public void test(ILayer pLayer)
		{
			ISymbol pSymbol = null;
			try
			{
				IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
				IGeoFeatureLayer pGeoFeatureLayer = pLayer as IGeoFeatureLayer;
				// pGeoFeatureLayer is null for a layer that is not a feature layer; reading
				// Renderer then throws, and the catch below reports it as an invalid layer.
				if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
				{
					ISimpleRenderer pSimpleRenderer = pGeoFeatureLayer.Renderer as ISimpleRenderer;
					string pDescription = pSimpleRenderer.Description;
					var pRendererType = pSimpleRenderer.GetType();
					pSymbol = pSimpleRenderer.Symbol;
					// Only point layers have their symbol described; polyline and polygon shapes
					// are matched but take no action.
					if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
					{
						DescribeMarkerSymbol(pSymbol);
					}
					else if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
					{

					}
					else if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
					{

					}
				}
				else if (pGeoFeatureLayer.Renderer is IUniqueValueRenderer)
				{
					IUniqueValueRenderer pUniqueValueRenderer = pGeoFeatureLayer.Renderer as IUniqueValueRenderer;
					string strField;
					for (int i = 0; i < pUniqueValueRenderer.FieldCount; i++)
					{
						strField = pUniqueValueRenderer.get_Field(i);
					}

					string strValue;
					for (int i = 0; i < pUniqueValueRenderer.ValueCount; i++)
					{
						// Each unique value is read by index, and its symbol is looked up by that
						// value string.
						strValue = pUniqueValueRenderer.get_Value(i);
						var sym = pUniqueValueRenderer.get_Symbol(strValue);
					}
				}
				else if (pGeoFeatureLayer.Renderer is BiUniqueValueRenderer)
				{

				}
				else if (pGeoFeatureLayer.Renderer is ChartRenderer)
				{

				}

				else if (pGeoFeatureLayer.Renderer is ClassBreaksRenderer)
				{

				}
				else if (pGeoFeatureLayer.Renderer is DotDensityRenderer)
				{

				}
				else if (pGeoFeatureLayer.Renderer is ProportionalSymbolRenderer)
				{

				}
				else if (pGeoFeatureLayer.Renderer is ScaleDependentRenderer)
				{

				}
				else if (pGeoFeatureLayer.Renderer is RepresentationRenderer)
				{

				}
				else
				{
					var t = pGeoFeatureLayer.Renderer.ToString();
				}
			}
			catch
			{
				MessageBox.Show("请输入有效图层!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}

	public class NodeField
	{
		public string strField;
		public bool bSelect;

		public NodeField(string strField, bool bSelect)
		{
			this.strField = strField;
			this.bSelect = bSelect;
		}
	}
}
