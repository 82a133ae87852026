/*
 * Adds a toolbar button that opens DlgAddColor on the current map and, after OK, re-symbolises
 * each checked layer. The first loop only finds whether any layer is checked, so FieldUtil's setup
 * runs once, and only when at least one layer will be updated.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using VelveNix.Utils;
using VelveNix.Map;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;

namespace VelveNix.Toolbar
{
	public class Color : ESRI.ArcGIS.Desktop.AddIns.Button
	{
		public Color()
		{
		}

		protected override void OnClick()
		{
			IMap m_pMap = MapUtil.GetIMap();
			DlgAddColor dlgColor = new DlgAddColor(m_pMap);
			dlgColor.ShowDialog();
			if (dlgColor.m_bClickedOK)
			{
				bool bUpdate = false;
				foreach (int id in dlgColor.m_ckLayerId.Keys)
				{
					if (dlgColor.m_ckLayerId[id])
					{
						bUpdate = true;
					}
				}
				if (!bUpdate)
				{
					return;
				}

				FieldUtil.InitAllLayersOmapFields();
				foreach (int id in dlgColor.m_ckLayerId.Keys)
				{
					if (dlgColor.m_ckLayerId[id])
					{
						GeometryUtil.UpdateFeatureSymbol(id);
					}
				}
			}
		}

		protected override void OnUpdate()
		{

		}
	}
}
