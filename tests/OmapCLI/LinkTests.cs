using System;
using System.Linq;
using OmapCLI;
using Xunit;

/// <summary>002's job: a request and its reply through the real path (request method, Omap stand-in, window procedure, converter,
/// handler).</summary>
public class OmapLinkTests
{
    private readonly COmapApiCLI api;

    public OmapLinkTests()
    {
        new OmapWndCLI().Create();
        api = OmapWndCLI.g_omapCli;
    }

    [Fact]
    public void ProjectionSetThenGot()
    {
        tagPrj got = null;
        api.SetEventHander(new GetSysCoordProjEventHander(p => got = p));
        Assert.Equal(0, api.SetSysCoordProj(new tagPrj { iCoordType = 4, dCentralMeridian = 117, dScaleFactor = 1, dFalseEasting = 500000, dSemimajorAxis = 6378137, dInverseFlattening = 298.257222101 }));
        Assert.Equal(0, api.GetSysCoordProj());
        Assert.Equal(new[] { 4, 117, 500000, 6378137 }, new[] { got.iCoordType, got.dCentralMeridian, got.dFalseEasting, got.dSemimajorAxis }.Select(Convert.ToInt32));
    }
}
