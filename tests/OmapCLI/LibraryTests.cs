using System.Drawing;
using System.IO;
using System.Linq;
using OmapCLI;
using Xunit;

/// <summary>002's requests that no add-in job makes, through the Omap stand-in to their handlers.</summary>
public class OmapLibraryTests
{
    private readonly COmapApiCLI api;

    public OmapLibraryTests()
    {
        new OmapWndCLI().Create();
        api = OmapWndCLI.g_omapCli;
    }

    [Fact]
    public void ObjectSetListedGotAndDeletedWithChangesFollowed()
    {
        tagOApiObjChageHdrCli change = null;
        tagOApiItemList[] list = null;
        tagOApiMapSign got = null;
        api.SetEventHander(new GetObjChangeEventHander(c => change = c));
        api.SetEventHander(new GetObjListEventHander(l => list = l));
        api.SetEventHander(new GetObjSignEventHander(s => got = s));
        api.FollowObjChange(1);

        uint idGroup = (uint)api.SetOmapObject(0, new tagOApiObjGroup { strName = "Survey" }, 0, 0);
        uint idSign = (uint)api.SetOmapObject(0, new tagOApiMapSign { strName = "Well", lat = 40, lng = 117, bRealLl = 1 }, idGroup, 0);
        Assert.Equal(new object[] { 0, idSign }, new object[] { change.iFlag, change.pdwList.Single() });
        Assert.Equal(1, api.GetOmapObjectList(idGroup));
        Assert.Equal(new object[] { idSign, 7, "Well" }, new object[] { list[0].idObj, list[0].iType, list[0].strName });
        api.GetOmapObject(idSign, 1);
        Assert.Equal(new object[] { idGroup, 40.0, 117.0 }, new object[] { got.idParent, got.lat, got.lng });

        api.DelOmapObject(new[] { idGroup }, 1, false, true);
        Assert.Equal(new object[] { 1, idGroup }, new object[] { change.iFlag, change.pdwList.Single() });
        api.FollowObjChange(0);
    }

    [Fact]
    public void GeocodeAnswersThePointAsked()
    {
        tagOmapGeoDecodeCli got = null;
        api.SetEventHander(new GetGeoDecodeEventHander(g => got = g));

        api.GeoDecodeLatlng(-9.5, -59, false);

        Assert.Equal(new[] { -9.5, -59 }, new[] { got.oll.lat, got.oll.lng });
    }

    [Fact]
    public void PhotoTimeAnsweredForItsPicture()
    {
        tagOphotoMapPicCli[] got = null;
        api.SetEventHander(new GetLatlngByTimeEventHander(a => got = a));

        api.GetLatlngByTime(new[] { new tagOphotoMapPicCli { idPic = 9, tmPhoto = 4000000050 } });

        Assert.Equal(new object[] { 9L, 4000000050u }, new object[] { got[0].idPic, got[0].tmPhoto });
    }

    [Fact]
    public void PlaneCoordinateSystemSetThenGot()
    {
        tagOApiSysCoorInfoCli info = null;
        api.SetEventHander(new GetSysCoorInfoEventHander(i => info = i));
        api.SetSysCoorPoint(3, new tagOApiRelatePoint { lng = 116.5, lat = 40.5, x = 1000, y = 2000 });

        api.GetSysCoorInfo();

        Assert.Equal(new object[] { 3, "116.5,40.5,1000,2000" }, new object[] { info.iCoorType, info.strInfo });
    }

    [Fact]
    public void MapImageOfTheBoxAsked()
    {
        tagOmapGetMapCli got = null;
        api.SetEventHander(new GetOmapMapDataEventHander(m => got = m));

        api.GetOmapMapData(116, 40, 116.1, 40.05, 20000, 18);

        using (Image img = Image.FromStream(new MemoryStream(got.pData)))
        {
            Assert.Equal(new[] { img.Width, img.Height }, new[] { (int)got.width, (int)got.height });
        }
        Assert.Equal(new object[] { 18, 116.1 }, new object[] { got.iMaxLevel, got.x_lng2 });
    }

    [Fact]
    public void FillPatternTableNamesAndIdsAfterRelease()
    {
        uint id = api.GetPatItemId("CROSS");
        api.ReleaseRes();

        Assert.Equal("CROSS", api.GetPatItem(id));
        Assert.Equal(0u, api.GetPatItemId("NO SUCH"));
        Assert.Null(api.GetPatItemDef(0));
    }

    [Fact]
    public void TreesAddedOneByOneCommittedTogether()
    {
        tagOApiObjIdItem[] ids = null;
        api.SetEventHander(new SetObjTreeEventHander(a => ids = a));
        uint idGroup = (uint)api.SetOmapObject(0, new tagOApiObjGroup { strName = "Batch" }, 0, 0);

        api.AddObjTree(new tagOApiObjTree { pSign = new tagOApiMapSign { strName = "a", bRealLl = 1, idGis = 1 } }, 0);
        api.AddObjTree(new tagOApiObjTree { pSign = new tagOApiMapSign { strName = "b", bRealLl = 1, idGis = 2 } }, idGroup);

        Assert.Equal(2, api.CommitObjTree());
        Assert.Equal(new[] { 0u, idGroup }, ids.Select(i => i.idParent));
        Assert.Equal(new[] { 1, 2 }, ids.Select(i => i.idGis));
        Assert.Equal(-4, api.CommitObjTree());
    }
}
