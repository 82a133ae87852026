using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using OmapCLI;
using OmapStandIn;
using Xunit;

/// <summary>Requests and their replies through the real path: request method, Omap stand-in, window procedure, converter, handler.</summary>
public class OmapLinkTests
{
    private readonly COmapApiCLI api;

    public OmapLinkTests()
    {
        new OmapWndCLI().Create();
        api = OmapWndCLI.g_omapCli;
    }

    private static tagPrj Gk117()
    {
        return new tagPrj { iCoordType = 4, dCentralMeridian = 117, dScaleFactor = 1, dFalseEasting = 500000, dSemimajorAxis = 6378137, dInverseFlattening = 298.257222101 };
    }

    [Fact]
    public void ProjectionSetThenGot()
    {
        tagPrj got = null;
        api.SetEventHander(new GetSysCoordProjEventHander(p => got = p));
        Assert.Equal(0, api.SetSysCoordProj(Gk117()));
        Assert.Equal(0, api.GetSysCoordProj());
        Assert.Equal(new[] { 4, 117, 500000, 6378137 }, new[] { got.iCoordType, got.dCentralMeridian, got.dFalseEasting, got.dSemimajorAxis }.Select(Convert.ToInt32));
    }

    [Fact]
    public void SentTreeAnsweredWithIds()
    {
        tagOApiObjIdItem[] ids = null;
        api.SetEventHander(new SetObjTreeEventHander(a => ids = a));
        tagOApiMapSign sign = new tagOApiMapSign { strName = "well", lat = 39.9, lng = 116.4, bRealLl = 1, idLayer = 3, idGis = 42 };
        tagOApiMapTrack track = new tagOApiMapTrack { strName = "road", bRealLl = 1, nMtp = 2, idLayer = 4, idGis = 7,
            pMtp = new[] { new tagOApiMapTrackPoint(116.4, 39.9, 0), new tagOApiMapTrackPoint(116.5, 39.9, 0) } };
        tagOApiObjTree root = new tagOApiObjTree { pGroup = new tagOApiObjGroup { strName = "layers" },
            pChild = new tagOApiObjTree { pSign = sign, pNext = new tagOApiObjTree { pTrack = track } } };

        Assert.Equal(3, api.SetOmapSelObjectTree(root, 0));

        Assert.Equal(new[] { 0, 3, 4 }, ids.Select(i => i.idLayer));
        Assert.Equal(new[] { 0, 42, 7 }, ids.Select(i => i.idGis));
        Assert.Equal(new[] { 0u, ids[0].idObj, ids[0].idObj }, ids.Select(i => i.idParent));
        Assert.Equal(3, ids.Select(i => i.idObj).Where(id => id != 0).Distinct().Count());
    }

    [Fact]
    public void ContourArrivesAsTree()
    {
        tagOApiObjTree tree = null;
        tagOmapReqContourCli reply = null;
        api.SetEventHander(new GetObjTreeStructEventHander(t => tree = t));
        api.SetEventHander(new GetContourEventHander(r => reply = r));

        api.GetOmapContour(new tagOmapReqContourCli { x_lng1 = 117, y_lat1 = 40, x_lng2 = 117.02, y_lat2 = 40.02, bRealLl = 1, iElevValue = 750 });

        tagOApiMapTrack t = tree.pTrack;
        Assert.Equal(1, reply.iRet);
        Assert.Equal(1, t.mtd.bClose);
        Assert.Equal(750, t.pMtp[0].iAltitude);
        Assert.Equal(117.015, t.pMtp.Max(p => p.lng), 9);
    }

    [Fact]
    public void ButtonRegisteredThenClicked()
    {
        int status = -1;
        eEventHanderType? clicked = null;
        api.SetEventHander(new SetOmapBtnEventHander(s => status = s));
        api.SetEventHander(new NullParamEventHander(e => clicked = e));

        Assert.Equal(1, api.SetOmapButton(1, "Send to GIS", -1));
        OmapProgram.ClickButton();

        Assert.Equal(1, status);
        Assert.Equal(eEventHanderType.eOmapBtnCliked, clicked);
    }

    [Fact]
    public void SelectedFileObjectsArriveAsArraysInPlaneCoordinates()
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, new[] { "folder Survey", "sign Well: 117.0,40.0,55", "track Road: 117.0,40.0 117.01,40.01 #FF0000", "shape Park: 117.0,40.0 117.01,40.0 117.01,40.01", "end" });
        Assert.Equal(4, OmapProgram.LoadFile(file));
        uint idFolder = OmapProgram.Roots.Last().id;
        OmapProgram.Select(new[] { idFolder });
        api.SetSysCoordProj(Gk117());
        List<object> got = new List<object>();
        double progress = 0;
        api.SetEventHander(new GetObjGroupArrayEventHander(a => got.AddRange(a)));
        api.SetEventHander(new GetObjSignArrayEventHander(a => got.AddRange(a)));
        api.SetEventHander(new GetObjTrackArrayEventHander(a => got.AddRange(a)));
        api.SetEventHander(new GetObjShapeArrayEventHander(a => got.AddRange(a)));
        api.SetEventHander(new GetProgressRateEventHander((d, e) => progress = e == eEventHanderType.eDecodeObjTree ? d : -1));

        Assert.Equal(4, api.GetOmapSelObjectTree(3, 1));

        tagOApiMapSign sign = (tagOApiMapSign)got[1];
        Assert.Equal("Survey", ((tagOApiObjGroup)got[0]).strName);
        Assert.Equal(new object[] { idFolder, 55, 3 }, new object[] { sign.idParent, sign.iAltitude, (int)sign.bRealLl });
        Assert.Equal(500000, sign.lng, 3);
        Assert.Equal(0x0000FFu, ((tagOApiMapTrack)got[2]).mtd.dwLineClr);
        Assert.Equal(3, ((tagOApiMapShape)got[3]).nMtp);
        Assert.Equal(1.0, progress);
    }

    [Fact]
    public void MapFileRenderedToAskedPath()
    {
        tagOmapGetMapFileCli got = null;
        api.SetEventHander(new GetOmapMapFileEventHander(f => got = f));
        string path = Path.Combine(Path.GetTempPath(), "omaptiles" + Guid.NewGuid().ToString("N"), "12", "3.png");

        api.GetOmapMapFile(new[] { new tagOmapGetMapFileCli { x_lng1 = 117, y_lat1 = 40, x_lng2 = 117.01, y_lat2 = 40.01, bRealLl = 1, width = 256, height = 128, strFile = path } });

        Assert.Equal(new object[] { 1, true, path }, new object[] { got.iRet, got.bFile, got.strFile });
        using (Image img = Image.FromFile(path))
        {
            Assert.Equal(new[] { 256, 128 }, new[] { img.Width, img.Height });
        }
    }
}
