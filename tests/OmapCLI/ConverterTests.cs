using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using OmapCLI;
using Xunit;

/// <summary>002's converters: a native record laid out as its struct says, and an object buffer 002 builds, read back.</summary>
public unsafe class OmapConverterTests
{
    [Fact]
    public void SignRecordWithCommentPointer()
    {
        tagOApiMapSignV2* p = (tagOApiMapSignV2*)Marshal.AllocHGlobal(sizeof(tagOApiMapSignV2));
        IntPtr comment = Marshal.StringToHGlobalAnsi("by the gate");
        *p = new tagOApiMapSignV2 { lat = 39.5, lng = 116.25, iSignPic = 4, dwShowClr = 0xFF, pstrComment = (byte*)comment };
        p->idExtBak[9] = 77;
        byte[] name = Encoding.UTF8.GetBytes("井\0");
        Marshal.Copy(name, 0, (IntPtr)p->strName, name.Length);
        tagOApiMapSign s = new COmapApiCLI().Dll2CLI(p);
        Assert.Equal(new object[] { 39.5, 116.25, "井", "by the gate", 4, 77L, 0xFFu },
            new object[] { s.lat, s.lng, s.strName, s.pstrComment, s.pic.iSignPic, s.ei.idExtBak[9], s.mse.dwShowClr });
        Marshal.FreeHGlobal(comment);
        Marshal.FreeHGlobal((IntPtr)p);
    }

    [Fact]
    public void ObjectTreeThroughBufferAndBack()
    {
        COmapApiCLI cli = new COmapApiCLI();
        tagOApiObjTree got = null;
        cli.SetEventHander(new GetObjTreeStructEventHander(t => got = t));
        tagOApiMapShape shape = new tagOApiMapShape { strName = "park", pstrComment = "open", nMtp = 3, iOuterRgnIdx = 1, dwAreaClr = 0x00FF00, idLayer = 2, idGis = 9,
            pMtp = new[] { new tagOApiMapTrackPoint(1, 2, 0), new tagOApiMapTrackPoint(3, 4, 0), new tagOApiMapTrackPoint(5, 6, 65536) } };
        tagOApiObjTree tree = new tagOApiObjTree { pGroup = new tagOApiObjGroup { strName = "g" }, pChild = new tagOApiObjTree { pShape = shape },
            pNext = new tagOApiObjTree { pDir = new tagOApiMapDirections { strName = "route", nUnit = 2 } } };

        cli.PrePareSetObjTree(5);
        Assert.True(cli.AddObjTree(tree, 5));
        // The buffer they built (private m_ptagBuf), read by IL: under Mono FieldInfo.GetValue gives a wrong Pointer for a pointer field.
        DynamicMethod read = new DynamicMethod("m_ptagBuf", typeof(IntPtr), new[] { typeof(COmapApiCLI) }, typeof(COmapApiCLI));
        ILGenerator il = read.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, typeof(COmapApiCLI).GetField("m_ptagBuf", BindingFlags.NonPublic | BindingFlags.Instance));
        il.Emit(OpCodes.Ret);
        tagOApiMemBuf* buf = (tagOApiMemBuf*)(IntPtr)read.Invoke(null, new object[] { cli });
        cli.DecodeOmapObjBuf2TreeStruct((tagOApiObjectOptHdr*)buf->pData);
        Assert.False(cli.AddObjTree(new tagOApiObjTree(), 5));

        tagOApiMapShape s = got.pChild.pShape;
        Assert.Equal("g", got.pGroup.strName);
        Assert.Equal(new object[] { "park", "open", 3, (ushort)1, 0x00FF00u, 2, 9, 5.0, 65536 },
            new object[] { s.strName, s.pstrComment, s.nMtp, s.iOuterRgnIdx, s.dwAreaClr, s.idLayer, s.idGis, s.pMtp[2].lng, s.pMtp[2].iAltitude });
        Assert.Equal(new object[] { "route", 2, 5u }, new object[] { got.pNext.pDir.strName, got.pNext.pDir.nUnit, got.pNext.pDir.idParent });
    }
}
