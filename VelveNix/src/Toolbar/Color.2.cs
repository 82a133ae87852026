/*
 * Opens the layer-colour dialog on the current map and re-symbolises every layer the user ticked.
 * After OK, it first checks that at least one layer is ticked. Only then does it initialise the
 * fields on all layers and update each ticked layer's feature symbols by its id.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using VelveNix.Utils;

namespace VelveNix.Toolbar
{
    public class Color : Button
    {
        public Color()
        {

        }

        /// <summary>
        /// Occurs when this command is invoked.
        /// 当调用此命令时调用。
        /// </summary>
        protected override void OnClick()
        {
            DlgAddColor dlg = new DlgAddColor(MapUtil.GetIMap());
            dlg.ShowDialog();
            if (dlg.m_bClickedOK)
            {
                // This first pass only looks for any ticked layer, so the field setup below never
                // runs when the dialog returns with nothing selected.
                bool bSelLayer = false;
                foreach (int iLayerId in dlg.m_ckLayerId.Keys)
                {
                    if (dlg.m_ckLayerId[iLayerId]) { bSelLayer = true; break; }

                }

                if (!bSelLayer) { return; }
                // Runs once for all layers before the loop, so every symbol update below sees the
                // fields already in place.
                FieldUtil.InitAllLayersOmapFields();

                foreach (int iLayerId in dlg.m_ckLayerId.Keys)
                {

                    if (dlg.m_ckLayerId[iLayerId])
                    {
                        GeometryUtil.UpdateFeatureSymbol(iLayerId);
                    }
                  
                }
            }
        }
        

        /// <summary>
        /// Occurs when this command is updated.
        /// 当命令更新时发生。
        /// </summary>
        protected override void OnUpdate()
        {
        }
    }
}
