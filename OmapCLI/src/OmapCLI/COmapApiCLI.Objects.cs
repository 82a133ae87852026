using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace OmapCLI
{
    /// <summary>
    /// Object buffers: CLI objects to native records and back.
    /// </summary>
    public partial class COmapApiCLI
    {
        /// <summary>
        /// Starts an empty object buffer (dropping an uncommitted one) for AddObjTree and CommitObjTree.
        /// </summary>
        public unsafe void PrePareSetObjTree(uint idParent)
        {
            FreeObjBuf();
            m_ptagBuf = (tagOApiMemBuf*)Marshal.AllocHGlobal(sizeof(tagOApiMemBuf));
            m_ptagBuf->pData = (byte*)Marshal.AllocHGlobal(sizeof(tagOApiObjectOptHdr));
            *(tagOApiObjectOptHdr*)m_ptagBuf->pData = new tagOApiObjectOptHdr();
            m_idParent = idParent;
        }

        private unsafe void FreeObjBuf()
        {
            if (m_ptagBuf != null)
            {
                NativeMethods.free(m_ptagBuf->pData);
                NativeMethods.free(m_ptagBuf);
                m_ptagBuf = null;
            }
        }

        /// <summary>
        /// Appends the tree (its nodes along pNext, each followed by its pChild subtree) to the buffer; false when a
        /// node carries no object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddObjTreeToBuf(tagOApiMemBuf* pBuf, tagOApiObjTree pObjTree, uint idParent)
        {
            return AddObjNodes(pBuf, pObjTree, idParent, 0);
        }

        private unsafe bool AddObjNodes(tagOApiMemBuf* pBuf, tagOApiObjTree node, uint idParent, int iParentIndex)
        {
            for (; node != null; node = node.pNext)
            {
                tagOApiObjDataItem it = new tagOApiObjDataItem();
                byte[] rec = ObjRecord((object)node.pGroup ?? (object)node.pSign ?? (object)node.pTrack ?? (object)node.pShape ?? node.pDir, ref it);
                if (rec == null)
                {
                    return false;
                }
                it.idParent = iParentIndex == 0 ? idParent : 0;
                it.iParentIndex = iParentIndex;
                int nOld = sizeof(tagOApiObjectOptHdr) + ((tagOApiObjectOptHdr*)pBuf->pData)->iDataLen;
                int nItem = sizeof(tagOApiObjDataItem) + Align8(rec.Length);
                pBuf->pData = (byte*)Marshal.ReAllocHGlobal((IntPtr)pBuf->pData, (IntPtr)(nOld + nItem));
                tagOApiObjectOptHdr* hdr = (tagOApiObjectOptHdr*)pBuf->pData;
                *(tagOApiObjDataItem*)(pBuf->pData + nOld) = it;
                Marshal.Copy(rec, 0, (IntPtr)(pBuf->pData + nOld + sizeof(tagOApiObjDataItem)), rec.Length);
                hdr->iDataLen += nItem;
                int iIndex = ++hdr->nObj;
                if (!AddObjNodes(pBuf, node.pChild, 0, iIndex))
                {
                    return false;
                }
            }
            return true;
        }

        private static int Align8(int n)
        {
            return (n + 7) & ~7;
        }

        /// <summary>
        /// Raises the objects of a buffer: per kind as arrays (groups first) when m_bBatchGetObjTree is set, else as
        /// one tree.
        /// </summary>
        public unsafe void DecodeOmapObjBuf2TreeStruct(tagOApiObjectOptHdr* p)
        {
            if (p == null)
            {
                return;
            }
            int n = p->nObj;
            List<object> objs = new List<object>();
            tagOApiObjTree[] nodes = new tagOApiObjTree[n + 1];
            tagOApiObjTree[] tails = new tagOApiObjTree[n + 1];
            nodes[0] = new tagOApiObjTree();
            byte* cur = (byte*)(p + 1);
            for (int i = 1; i <= n; i++)
            {
                tagOApiObjDataItem* it = (tagOApiObjDataItem*)cur;
                object o = DecodeObjItem(it);
                objs.Add(o);
                tagOApiObjTree node = nodes[i] = new tagOApiObjTree();
                node.iObjType = it->iObjType;
                node.pGroup = o as tagOApiObjGroup;
                node.pSign = o as tagOApiMapSign;
                node.pTrack = o as tagOApiMapTrack;
                node.pShape = o as tagOApiMapShape;
                node.pDir = o as tagOApiMapDirections;
                int iParent = it->iParentIndex > 0 && it->iParentIndex < i ? it->iParentIndex : 0;
                if (tails[iParent] == null)
                {
                    nodes[iParent].pChild = node;
                }
                else
                {
                    tails[iParent].pNext = node;
                }
                tails[iParent] = node;
                cur += sizeof(tagOApiObjDataItem) + Align8(it->iDataLen);
            }
            if (m_bBatchGetObjTree == 0)
            {
                WndCmd(nodes[0].pChild);
                return;
            }
            WndCmd(Pick<tagOApiObjGroup>(objs));
            WndCmd(Pick<tagOApiMapSign>(objs));
            WndCmd(Pick<tagOApiMapTrack>(objs));
            WndCmd(Pick<tagOApiMapShape>(objs));
            WndCmd(Pick<tagOApiMapDirections>(objs));
        }

        private static T[] Pick<T>(List<object> objs)
        {
            T[] a = objs.OfType<T>().ToArray();
            return a.Length > 0 ? a : null;
        }

        /// <summary>
        /// Raises the one object of a buffer through its single-object handler.
        /// </summary>
        private unsafe void DecodeOmapObj(tagOApiObjectOptHdr* p)
        {
            object o = p != null && p->nObj > 0 ? DecodeObjItem((tagOApiObjDataItem*)(p + 1)) : null;
            if (o is tagOApiObjGroup g) WndCmd(g);
            else if (o is tagOApiMapSign s) WndCmd(s);
            else if (o is tagOApiMapTrack t) WndCmd(t);
            else if (o is tagOApiMapShape sh) WndCmd(sh);
            else if (o is tagOApiMapDirections d) WndCmd(d);
        }

        /// <summary>
        /// One buffer item to its CLI object, with the ids of the item header.
        /// </summary>
        private unsafe object DecodeObjItem(tagOApiObjDataItem* it)
        {
            byte* p = (byte*)(it + 1);
            switch (it->iObjType)
            {
                case (int)OAPI_OBJ_TYPE.OAPI_OBJ_GROUP:
                    tagOApiObjGroup g = Dll2CLI((tagOApiObjGroupV2*)p);
                    g.idObj = it->idObj;
                    g.idParent = it->idParent;
                    return g;
                case (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_PLACE:
                    ((tagOApiMapSignV2*)p)->pstrComment = it->iDataLen > sizeof(tagOApiMapSignV2) ? p + sizeof(tagOApiMapSignV2) : null;
                    tagOApiMapSign s = Dll2CLI((tagOApiMapSignV2*)p);
                    s.idObj = it->idObj;
                    s.idParent = it->idParent;
                    s.idLayer = it->idLayer;
                    s.idGis = it->idGis;
                    return s;
                case (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_TRACK:
                    tagOApiMapTrack t = Dll2CLI((tagOApiMapTrackV2*)p, it->iDataLen);
                    t.idObj = it->idObj;
                    t.idParent = it->idParent;
                    t.idLayer = it->idLayer;
                    t.idGis = it->idGis;
                    return t;
                case (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_SHP:
                    tagOApiMapShape sh = Dll2CLI((tagOApiMapShapeV2*)p, it->iDataLen);
                    sh.idObj = it->idObj;
                    sh.idParent = it->idParent;
                    sh.idLayer = it->idLayer;
                    sh.idGis = it->idGis;
                    return sh;
                case (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_DIR:
                    tagOApiMapDirections d = Dll2CLI((tagOApiMapDirectionsV1*)p);
                    d.idObj = it->idObj;
                    d.idParent = it->idParent;
                    return d;
            }
            return null;
        }

        public unsafe tagOApiMapTrack Dll2CLI(tagOApiMapTrackV2* p, int iDataLen)
        {
            tagOApiMapTrack t = new tagOApiMapTrack();
            t.strName = cast_strUtf8_to_String((sbyte*)p->strName);
            t.bRealLl = p->bRealLl;
            t.iTrackType = p->iTrackType;
            t.nMtp = p->nMtp;
            t.mtd.iShowType = p->iShowType;
            t.mtd.iLineWidth = p->iLineWidth;
            t.mtd.iLineAlpha = p->iLineAlpha;
            t.mtd.iLineType = p->iLineType;
            t.mtd.bClose = p->bClose;
            t.mtd.dwLineClr = p->dwLineClr;
            t.pMtp = Dll2CLI((tagOApiMapTrackPointV1*)(p + 1), p->nMtp);
            t.pstrComment = Comment((byte*)p, sizeof(tagOApiMapTrackV2) + p->nMtp * sizeof(tagOApiMapTrackPointV1), iDataLen);
            return t;
        }

        public unsafe tagOApiMapShape Dll2CLI(tagOApiMapShapeV2* p, int iDataLen)
        {
            tagOApiMapShape s = new tagOApiMapShape();
            s.strName = cast_strUtf8_to_String((sbyte*)p->strName);
            s.bRealLl = p->bRealLl;
            s.iOuterRgnIdx = p->iOuterRgnIdx;
            s.nMtp = p->nMtp;
            s.iLineWidth = p->iLineWidth;
            s.iLineAlpha = p->iLineAlpha;
            s.iAreaAlpha = p->iAreaAlpha;
            s.iFillType = p->iFillType;
            s.iFillSubType = p->iFillSubType;
            s.dwLineClr = p->dwLineClr;
            s.dwAreaClr = p->dwAreaClr;
            s.dwFillPattern = p->dwFillPattern;
            s.dwFillChgClr = p->dwFillChgClr;
            s.fFillOffsetX = p->fFillOffsetX;
            s.fFillOffsetY = p->fFillOffsetY;
            s.fFillRotate = p->fFillRotate;
            s.fFillScale = p->fFillScale;
            s.dStartAngle = p->dStartAngle;
            s.dEndAngle = p->dEndAngle;
            s.pMtp = Dll2CLI((tagOApiMapTrackPointV1*)(p + 1), p->nMtp);
            s.pstrComment = Comment((byte*)p, sizeof(tagOApiMapShapeV2) + p->nMtp * sizeof(tagOApiMapTrackPointV1), iDataLen);
            return s;
        }

        public unsafe tagOApiMapTrackPoint[] Dll2CLI(tagOApiMapTrackPointV1* p, int n)
        {
            tagOApiMapTrackPoint[] a = new tagOApiMapTrackPoint[n];
            for (int i = 0; i < n; i++)
            {
                a[i] = new tagOApiMapTrackPoint(p[i].lng, p[i].lat, p[i].iAltitude);
                a[i].dCadBulge = p[i].dCadBulge;
            }
            return a;
        }

        public unsafe tagOApiMapDirections Dll2CLI(tagOApiMapDirectionsV1* p)
        {
            tagOApiMapDirections d = new tagOApiMapDirections();
            d.strName = cast_strUtf8_to_String((sbyte*)p->strName);
            d.nUnit = p->nUnit;
            return d;
        }

        /// <summary>
        /// The comment text after the first nFixed bytes of a record of iDataLen bytes; null when there is none.
        /// </summary>
        private unsafe string Comment(byte* p, int nFixed, int iDataLen)
        {
            return iDataLen > nFixed ? cast_strUtf8_to_String((sbyte*)(p + nFixed)) : null;
        }

        public unsafe tagOmapGetMapFileCli Dll2CLI(tagOmapGetMapFile* p)
        {
            if (p == null)
            {
                return null;
            }
            tagOmapGetMapFileCli f = new tagOmapGetMapFileCli();
            f.iMapType = p->iMapType;
            f.iMapLevel = p->iMapLevel;
            f.idMap = p->idMap;
            f.iValue = p->iValue;
            f.iRet = p->iRet;
            f.width = p->width;
            f.height = p->height;
            f.iFlag = p->iFlag;
            f.x_lng1 = p->x_lng1;
            f.y_lat1 = p->y_lat1;
            f.x_lng2 = p->x_lng2;
            f.y_lat2 = p->y_lat2;
            f.bRealLl = p->bRealLl;
            f.bFile = p->bFile != 0;
            f.bImageType = p->bImageType;
            f.bSendReq = p->bSendReq;
            f.strFile = cast_strUtf8_to_String((sbyte*)p->strFile);
            return f;
        }

        /// <summary>
        /// Writes s as UTF-8 into a char[cap] field, cut to fit, NUL-terminated.
        /// </summary>
        internal static unsafe void Utf8(byte* dst, int cap, string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? "");
            int n = Math.Min(b.Length, cap - 1);
            Marshal.Copy(b, 0, (IntPtr)dst, n);
            dst[n] = 0;
        }

        /// <summary>
        /// The text that follows a record: UTF-8 with its NUL, nothing for null.
        /// </summary>
        private static byte[] Tail(string s)
        {
            return s == null ? new byte[0] : Encoding.UTF8.GetBytes(s + "\0");
        }

        /// <summary>
        /// The native record of a group, sign, track, shape or directions object; the item gets its type and ids.
        /// Null for anything else.
        /// </summary>
        private unsafe byte[] ObjRecord(object o, ref tagOApiObjDataItem it)
        {
            byte[] r = null;
            if (o is tagOApiObjGroup g)
            {
                r = new byte[sizeof(tagOApiObjGroupV2)];
                fixed (byte* pr = r)
                {
                    tagOApiObjGroupV2* d = (tagOApiObjGroupV2*)pr;
                    d->nChild = g.nChild;
                    Utf8(d->strName, 100, g.strName);
                    d->bSaveMerge = g.bSaveMerge;
                    d->bGroup = g.bGroup;
                    d->bAutoLoad = g.bAutoLoad;
                    d->iShowLevel = g.iShowLevel;
                    d->iShowLevelBak = g.iShowLevelBak;
                    d->bShare = g.bShare;
                    d->bReadOnly = g.bReadOnly;
                    d->bNotHotId = g.bNotHotId;
                    d->bRelate = g.bRelate;
                    d->dwBind = g.dwBind;
                    d->dwBindCheck = g.dwBindCheck;
                    d->bLink = g.bLink;
                    d->bLinkAutoCheck = g.bLinkAutoCheck;
                    Utf8(d->strLink, 258, g.strLink);
                    d->biChildiOverlay = g.biChildiOverlay;
                }
                it.iObjType = (int)OAPI_OBJ_TYPE.OAPI_OBJ_GROUP;
                it.idObj = g.idObj;
            }
            else if (o is tagOApiMapSign s)
            {
                byte[] tail = Tail(s.pstrComment);
                r = new byte[sizeof(tagOApiMapSignV2) + tail.Length];
                tail.CopyTo(r, sizeof(tagOApiMapSignV2));
                fixed (byte* pr = r)
                {
                    CLI2Dll(s, (tagOApiMapSignV2*)pr);
                }
                it.iObjType = (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_PLACE;
                it.idObj = s.idObj;
                it.idLayer = s.idLayer;
                it.idGis = s.idGis;
            }
            else if (o is tagOApiMapTrack t)
            {
                r = PointRecord(sizeof(tagOApiMapTrackV2), t.pMtp, t.nMtp, t.pstrComment);
                fixed (byte* pr = r)
                {
                    tagOApiMapTrackV2* d = (tagOApiMapTrackV2*)pr;
                    Utf8(d->strName, 100, t.strName);
                    d->bRealLl = t.bRealLl;
                    d->iTrackType = t.iTrackType;
                    d->nMtp = t.nMtp;
                    d->iShowType = t.mtd.iShowType;
                    d->iLineWidth = t.mtd.iLineWidth;
                    d->iLineAlpha = t.mtd.iLineAlpha;
                    d->iLineType = t.mtd.iLineType;
                    d->bClose = t.mtd.bClose;
                    d->dwLineClr = t.mtd.dwLineClr;
                }
                it.iObjType = (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_TRACK;
                it.idObj = t.idObj;
                it.idLayer = t.idLayer;
                it.idGis = t.idGis;
            }
            else if (o is tagOApiMapShape sh)
            {
                r = PointRecord(sizeof(tagOApiMapShapeV2), sh.pMtp, sh.nMtp, sh.pstrComment);
                fixed (byte* pr = r)
                {
                    tagOApiMapShapeV2* d = (tagOApiMapShapeV2*)pr;
                    Utf8(d->strName, 100, sh.strName);
                    d->bRealLl = sh.bRealLl;
                    d->iOuterRgnIdx = sh.iOuterRgnIdx;
                    d->nMtp = sh.nMtp;
                    d->iLineWidth = sh.iLineWidth;
                    d->iLineAlpha = sh.iLineAlpha;
                    d->iAreaAlpha = sh.iAreaAlpha;
                    d->iFillType = sh.iFillType;
                    d->iFillSubType = sh.iFillSubType;
                    d->dwLineClr = sh.dwLineClr;
                    d->dwAreaClr = sh.dwAreaClr;
                    d->dwFillPattern = sh.dwFillPattern;
                    d->dwFillChgClr = sh.dwFillChgClr;
                    d->fFillOffsetX = sh.fFillOffsetX;
                    d->fFillOffsetY = sh.fFillOffsetY;
                    d->fFillRotate = sh.fFillRotate;
                    d->fFillScale = sh.fFillScale;
                    d->dStartAngle = sh.dStartAngle;
                    d->dEndAngle = sh.dEndAngle;
                }
                it.iObjType = (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_SHP;
                it.idObj = sh.idObj;
                it.idLayer = sh.idLayer;
                it.idGis = sh.idGis;
            }
            else if (o is tagOApiMapDirections dir)
            {
                r = new byte[sizeof(tagOApiMapDirectionsV1)];
                fixed (byte* pr = r)
                {
                    Utf8(((tagOApiMapDirectionsV1*)pr)->strName, 100, dir.strName);
                    ((tagOApiMapDirectionsV1*)pr)->nUnit = dir.nUnit;
                }
                it.iObjType = (int)OAPI_MAP_OBJ_TYPE.OAPI_MAP_OBJ_DIR;
                it.idObj = dir.idObj;
            }
            if (r != null)
            {
                it.iDataLen = r.Length;
            }
            return r;
        }

        /// <summary>
        /// A record of nHead bytes (left zero), then n points, then the comment text.
        /// </summary>
        private static unsafe byte[] PointRecord(int nHead, tagOApiMapTrackPoint[] pts, int n, string strComment)
        {
            byte[] tail = Tail(strComment);
            int nPts = n * sizeof(tagOApiMapTrackPointV1);
            byte[] r = new byte[nHead + nPts + tail.Length];
            tail.CopyTo(r, nHead + nPts);
            fixed (byte* pr = r)
            {
                tagOApiMapTrackPointV1* d = (tagOApiMapTrackPointV1*)(pr + nHead);
                for (int i = 0; i < n; i++)
                {
                    d[i].lng = pts[i].lng;
                    d[i].lat = pts[i].lat;
                    d[i].dCadBulge = pts[i].dCadBulge;
                    d[i].iAltitude = pts[i].iAltitude;
                }
            }
            return r;
        }

        /// <summary>
        /// Every field of the sign except the comment pointer, which stays null.
        /// </summary>
        private static unsafe void CLI2Dll(tagOApiMapSign s, tagOApiMapSignV2* d)
        {
            d->iTime = s.iTime;
            d->lat = s.lat;
            d->lng = s.lng;
            d->iAltitude = s.iAltitude;
            Utf8(d->strName, 100, s.strName);
            d->bEditMode = s.bEditMode;
            d->iOverlayIdx = s.iOverlayIdx;
            d->bRealLl = s.bRealLl;
            d->iTxtShowSta = s.iTxtShowSta;
            d->iTxtShowStaSet = s.iTxtShowStaSet;
            d->iSignAlignFlag = s.pic.iSignAlignFlag;
            d->iSignPicNum = s.pic.iSignPicNum;
            d->iPicScale = s.pic.iPicScale;
            d->iSignPic = s.pic.iSignPic;
            d->dwSignClr = s.pic.dwSignClr;
            d->iSignPicNumOffx = s.pic.iSignPicNumOffx;
            d->iSignPicNumOffy = s.pic.iSignPicNumOffy;
            d->iSignPicNumClr = s.pic.iSignPicNumClr;
            d->iSignPicNumSize = s.pic.iSignPicNumSize;
            d->iTxtType = s.iTxtType;
            d->iShowLevel = s.iShowLevel;
            d->iShowLevelBak = s.iShowLevelBak;
            d->iShowLevelMax = s.iShowLevelMax;
            d->bTimeUncertain = s.bTimeUncertain;
            tagOApiMapSign.tagMapSignExtInfo ei = s.ei;
            Utf8(d->strFontName, 100, ei.strFontName);
            d->bShowComment = ei.bShowComment;
            d->bCommentAlign = ei.bCommentAlign;
            d->bFontZoomWithMap = ei.bFontZoomWithMap;
            d->bFontWithBox = ei.bFontWithBox;
            d->iFontAlpha = ei.iFontAlpha;
            d->bFontEffect = ei.bFontEffect;
            d->bFontBkStyle = ei.bFontBkStyle;
            d->nFontBindLevel = ei.nFontBindLevel;
            d->nFontMinLevel = ei.nFontMinLevel;
            d->nFontMaxLevel = ei.nFontMaxLevel;
            d->iFontSize = ei.iFontSize;
            d->dwFontClr = ei.dwFontClr;
            d->dwFontBkClr = ei.dwFontBkClr;
            d->fFontRotateAngle = ei.fFontRotateAngle;
            d->bNoHotFontEvent = ei.bNoHotFontEvent;
            d->idExt = ei.idExt;
            for (int i = 0; i < 10; i++)
            {
                d->idExtBak[i] = ei.idExtBak[i];
            }
            d->bExtEditable = ei.bExtEditable;
            d->nExtDataLen = ei.nExtDataLen;
            Utf8(d->strExtTypeName, 10, ei.strExtTypeName);
            d->bExtMapShow = ei.bExtMapShow;
            d->bExtMapThumb = ei.bExtMapThumb;
            d->bExtMapZoom = ei.bExtMapZoom;
            d->nExtMapBindLevel = ei.nExtMapBindLevel;
            d->nExtMapMinLevel = ei.nExtMapMinLevel;
            d->nExtMapMaxLevel = ei.nExtMapMaxLevel;
            d->nExtMapAlpha = ei.nExtMapAlpha;
            d->fMapRotateAngle = ei.fMapRotateAngle;
            d->bNoHotMapEvent = ei.bNoHotMapEvent;
            d->nExtMapWidth = ei.nExtMapWidth;
            d->nExtMapHeight = ei.nExtMapHeight;
            d->fXScale = ei.fXScale;
            d->fYScale = ei.fYScale;
            d->nRadius = s.mse.nRadius;
            d->dwShowClr = s.mse.dwShowClr;
        }
    }
}
