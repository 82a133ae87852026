/*
 * Copies the outline width and fill style of an ArcGIS simple fill symbol into a SymbolProperty
 * passed by reference. Each fill style maps to a fill type, a pattern value and a rotation angle.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesFile;
namespace VelveNix.Utils
{
    class SymbolConv
    {
        public static void SetOmapCadFillType(ISimpleFillSymbol pSimpleSymbol, ref SymbolProperty pSymbolPrty)
        {
            // With no outline, iLineWidth keeps whatever the caller set. The cast truncates, so an
            // outline width of 1.8 becomes 1.
            if (pSimpleSymbol.Outline != null)
                pSymbolPrty.iLineWidth = (int)pSimpleSymbol.Outline.Width;
            // Styles with no case here leave iFillType, dwFillPattern and fFillRotate unchanged.
            switch (pSimpleSymbol.Style)
            {
                // Solid and null fills leave fFillRotate and dwFillPattern as they were.
                case esriSimpleFillStyle.esriSFSSolid:
                    pSymbolPrty.iFillType = 0;
                    break;
                // Null shares fill type 0 with solid and differs only in setting iAreaAlpha to 1.
                case esriSimpleFillStyle.esriSFSNull:
                    pSymbolPrty.iFillType = 0;
                    pSymbolPrty.iAreaAlpha = 1;
                    break;
                case esriSimpleFillStyle.esriSFSHorizontal:
                    pSymbolPrty.iFillType = 3;
                    pSymbolPrty.dwFillPattern = 0x7D41D76D;
                    break;
                // Vertical and both diagonals reuse the horizontal pattern value and differ only
                // in rotation: 90, 315 or 45.
                case esriSimpleFillStyle.esriSFSVertical:
                    pSymbolPrty.iFillType = 3;
                    pSymbolPrty.dwFillPattern = 0x7D41D76D;
                    pSymbolPrty.fFillRotate = 90;
                    break;
                case esriSimpleFillStyle.esriSFSForwardDiagonal:
                    pSymbolPrty.iFillType = 3;
                    pSymbolPrty.dwFillPattern = 0x7D41D76D;
                    pSymbolPrty.fFillRotate = 315;
                    break;
                case esriSimpleFillStyle.esriSFSBackwardDiagonal:
                    pSymbolPrty.iFillType = 3;
                    pSymbolPrty.dwFillPattern = 0x7D41D76D;
                    pSymbolPrty.fFillRotate = 45;
                    break;
                case esriSimpleFillStyle.esriSFSCross:
                    pSymbolPrty.iFillType = 3;
                    pSymbolPrty.dwFillPattern = 0x2B73FC2F;
                    pSymbolPrty.fFillRotate = 0;
                    break;
                // Diagonal cross is the cross pattern rotated by 45.
                case esriSimpleFillStyle.esriSFSDiagonalCross:
                    pSymbolPrty.iFillType = 3;
                    pSymbolPrty.dwFillPattern = 0x2B73FC2F;
                    pSymbolPrty.fFillRotate = 45;
                    break;
            }
        }
    }
}
