/*
 * Bridges a native map API to managed callers: native records reached through raw pointers are
 * read field by field at fixed byte offsets into managed objects, and each result is handed to a
 * delegate that the caller registered. The SetEventHander overloads store one delegate per
 * callback kind. The WndCmd overloads, the Decode methods and SetObjTree raise those delegates,
 * and raising does nothing when no delegate is set. Strings inside native records are
 * zero-terminated UTF-8 and all pass through cast_strUtf8_to_String. Array converters walk a
 * contiguous block with a fixed record stride, so the pointer and count must match that layout,
 * and AddObjTree keeps a native buffer in m_ptagBuf across calls until an add fails.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;




namespace OmapCLI
{
    public partial class COmapApiCLI
    {
        /// <summary>
        /// One delegate slot per callback kind. Each slot holds at most one handler, so a later
        /// SetEventHander with the same delegate type replaces the earlier handler instead of
        /// adding a second one.
        /// </summary>
        private GetGeoDecodeEventHander m_ehGeoDecode;
        private GetLatlngEventHander m_ehGetLatlng;
        private GetLatlngByTimeEventHander m_ehGetLatlngByTime;
        private GetObjListEventHander m_ehGetObjList;
        private GetObjSignEventHander m_ehGetSign;
        private GetObjTrackEventHander m_ehGetTrack;
        private GetObjShapeEventHander m_ehGetShape;
        private GetObjDirectionsEventHander m_ehGetDir;
        private GetObjGroupEventHander m_ehGetGroup;

        /// <summary>
        /// Array forms of the sign, track, shape, directions and group callbacks. Their WndCmd
        /// overloads skip the call when the array is null, so these handlers never receive null.
        /// </summary>
        private GetObjSignArrayEventHander m_ehGetSigns;
        private GetObjTrackArrayEventHander m_ehGetTracks;
        private GetObjShapeArrayEventHander m_ehGetShapes;
        private GetObjDirectionsArrayEventHander m_ehGetDirs;
        private GetObjGroupArrayEventHander m_ehGetGroups;

        /// <summary>
        /// Handler for callbacks that carry only an eEventHanderType value and no payload.
        /// WndCmd(eEventHanderType) raises it.
        /// </summary>
        private NullParamEventHander m_ehNullParam;
        private GetObjChangeEventHander m_ehObjChange;

        private GetMapInfoEventHander m_ehMapInfo;

        private GetGooglePixelInfoEventHander m_ehPixelInfo;

        private GetSysCoorCenterEventHander m_ehSysCoorCenter;

        private GetSysCoorInfoEventHander m_ehSysCoorInfo;

        private GetObjTreeStructEventHander m_ehGetObjTree;

        /// <summary>
        /// Progress handler. It receives a double and the event type, and it is the only slot that
        /// also has a CancelEventHander overload.
        /// </summary>
        private GetProgressRateEventHander m_ehGetProgRate;

        private GetObjSrhResEventHander m_ehGetObjSrhRes;

        private GetOmapMapDataEventHander m_ehGetOmapMapdata;

        private GetOmapMapFileEventHander m_ehGetMapFile;

        private GetContourEventHander m_ehGetContour;

        /// <summary>
        /// Raised from two places: WndCmd(tagOApiObjIdItem[]) with a ready array, and SetObjTree,
        /// which first builds the array from native items.
        /// </summary>
        private SetObjTreeEventHander m_ehSetObjTree;

        private SetOmapBtnEventHander m_ehSetOmapBtn;

        private GetWebSocketConfEventHander m_ehGetWebSocketConf;

        private GetCustomMapEventHander m_ehGetCusMap;

        private GetDefMapEventHander m_ehGetDefMap;

        private GetSysCoordProjEventHander m_ehGetSysCoordProj;

        private GetOmapPluginVerEventHander m_ehGetPluginVer;

        private tagConBox m_tagConBox;

        private unsafe tagOApiShapeFillCadPatHdr* m_pFillCadPatHdr;

        private byte m_bBatchGetObjTree;
		
		/// <summary>
		/// Native buffer that AddObjTree fills across successive calls. Null means no buffer is
		/// prepared. After a failed add, AddObjTree frees the buffer and sets this back to null, so
		/// the next add starts a fresh one.
		/// </summary>
		private unsafe tagOApiMemBuf* m_ptagBuf;
		private uint m_idParent;
		
		/// <summary>
		/// Public message object, created once in the constructor. Callers reach it directly and
		/// not through any method shown here.
		/// </summary>
		public tagSysMsg m_tagSysMsg;
		
		/// <summary>
		/// Creates the box and message objects and starts with no native buffer or CAD pattern
		/// header. Delegate slots start empty, so every raise is a no-op until the matching
		/// SetEventHander is called.
		/// </summary>
		public unsafe COmapApiCLI()
        {
            m_tagConBox = new tagConBox();
            m_tagSysMsg = new tagSysMsg();
            m_ptagBuf = null;
            m_pFillCadPatHdr = null;
			
			m_ehGeoDecode = null;
            m_ehGetLatlngByTime = null;
            m_ehGetObjList = null;
            m_ehGetSign = null;
            m_ehGetTrack = null;
            m_ehGetShape = null;
            m_ehGetDir = null;
            m_ehGetGroup = null;

            m_ehMapInfo = null;

            m_ehPixelInfo = null;

            m_ehSysCoorCenter = null;

            m_ehSysCoorInfo = null;

            m_ehGetObjTree = null;

            m_ehGetProgRate = null;

            m_ehGetObjSrhRes = null;

            m_ehGetOmapMapdata = null;

            m_ehGetMapFile = null;

            m_ehGetContour = null;

            m_ehSetOmapBtn = null;

            m_ehGetWebSocketConf = null;

            m_ehGetCusMap = null;

            m_ehGetDefMap = null;

            m_ehGetSysCoordProj = null;

            m_ehGetPluginVer = null;

        }

        /// <summary>
        /// Each WndCmd overload copies its delegate field into a local before the null test, so the
        /// test and the call use the same delegate even if SetEventHander replaces the field in
        /// between. The overloads up to WndCmd(eEventHanderType) pass obj through unchecked, so a
        /// handler can receive null.
        /// </summary>
        public void WndCmd(tagPluginVer obj)
        {
            GetOmapPluginVerEventHander getOmapPluginVerEventHander = this.m_ehGetPluginVer;
            if (getOmapPluginVerEventHander != null)
            {
                getOmapPluginVerEventHander(obj);
            }
        }

        /// <summary>
        /// The overload is picked by the static argument type, and the handler receives the
        /// projection object as passed.
        /// </summary>
        public void WndCmd(tagPrj obj)
        {
            GetSysCoordProjEventHander getSysCoordProjEventHander = this.m_ehGetSysCoordProj;
            if (getSysCoordProjEventHander != null)
            {
                getSysCoordProjEventHander(obj);
            }
        }

        /// <summary>
        /// Forwards a custom map array, which may be null or empty, to the custom map handler.
        /// </summary>
        public void WndCmd(tagCustomMap[] obj)
        {
            GetCustomMapEventHander getCustomMapEventHander = this.m_ehGetCusMap;
            if (getCustomMapEventHander != null)
            {
                getCustomMapEventHander(obj);
            }
        }

        /// <summary>
        /// Forwards a default map array, which may be null or empty, to the default map handler.
        /// </summary>
        public void WndCmd(tagDefMap[] obj)
        {
            GetDefMapEventHander getDefMapEventHander = this.m_ehGetDefMap;
            if (getDefMapEventHander != null)
            {
                getDefMapEventHander(obj);
            }
        }

        public void WndCmd(tagWebSocketConf obj)
        {
            GetWebSocketConfEventHander getWebSocketConfEventHander = this.m_ehGetWebSocketConf;
            if (getWebSocketConfEventHander != null)
            {
                getWebSocketConfEventHander(obj);
            }
        }

        /// <summary>
        /// Chosen for a plain int argument. An eEventHanderType argument binds to
        /// WndCmd(eEventHanderType) instead, because C# prefers the exact parameter type.
        /// </summary>
        public void WndCmd(int iBtnStatus)
        {
            SetOmapBtnEventHander setOmapBtnEventHander = this.m_ehSetOmapBtn;
            if (setOmapBtnEventHander != null)
            {
                setOmapBtnEventHander(iBtnStatus);
            }
        }

        /// <summary>
        /// Passes an id array unchanged. SetObjTree raises the same handler after building such an
        /// array from native data.
        /// </summary>
        public void WndCmd(tagOApiObjIdItem[] pObjIds)
        {
            SetObjTreeEventHander setObjTreeEventHander = this.m_ehSetObjTree;
            if (setObjTreeEventHander != null)
            {
                setObjTreeEventHander(pObjIds);
            }
        }

        public void WndCmd(tagOmapReqContourCli obj)
        {
            GetContourEventHander getContourEventHander = this.m_ehGetContour;
            if (getContourEventHander != null)
            {
                getContourEventHander(obj);
            }
        }

        public void WndCmd(tagOmapGetMapFileCli obj)
        {
            GetOmapMapFileEventHander getOmapMapFileEventHander = this.m_ehGetMapFile;
            if (getOmapMapFileEventHander != null)
            {
                getOmapMapFileEventHander(obj);
            }
        }

        public void WndCmd(tagOmapGetMapCli obj)
        {
            GetOmapMapDataEventHander getOmapMapDataEventHander = this.m_ehGetOmapMapdata;
            if (getOmapMapDataEventHander != null)
            {
                getOmapMapDataEventHander(obj);
            }
        }

        /// <summary>
        /// Raises the search result handler. DecodeObjSrhRes reaches the same handler with an array
        /// it builds itself, which can be null.
        /// </summary>
        public void WndCmd(tagOApiObjectSrhResCli[] obj)
        {
            GetObjSrhResEventHander getObjSrhResEventHander = this.m_ehGetObjSrhRes;
            if (getObjSrhResEventHander != null)
            {
                getObjSrhResEventHander(obj);
            }
        }

        /// <summary>
        /// Two-argument form that pairs the progress value with the event type and hands both to
        /// the progress handler unchanged.
        /// </summary>
        public void WndCmd(double obj, eEventHanderType eType)
        {
            GetProgressRateEventHander getProgressRateEventHander = this.m_ehGetProgRate;
            if (getProgressRateEventHander != null)
            {
                getProgressRateEventHander(obj, eType);
            }
        }

        public void WndCmd(tagOApiObjTree obj)
        {
            GetObjTreeStructEventHander getObjTreeStructEventHander = this.m_ehGetObjTree;
            if (getObjTreeStructEventHander != null)
            {
                getObjTreeStructEventHander(obj);
            }
        }

        public void WndCmd(tagOApiSysCoorInfoCli obj)
        {
            GetSysCoorInfoEventHander getSysCoorInfoEventHander = this.m_ehSysCoorInfo;
            if (getSysCoorInfoEventHander != null)
            {
                getSysCoorInfoEventHander(obj);
            }
        }

        public void WndCmd(tagOApiRelatePoint obj)
        {
            GetSysCoorCenterEventHander getSysCoorCenterEventHander = this.m_ehSysCoorCenter;
            if (getSysCoorCenterEventHander != null)
            {
                getSysCoorCenterEventHander(obj);
            }
        }

        public void WndCmd(tagOApiPixelInfoCli[] obj)
        {
            GetGooglePixelInfoEventHander getGooglePixelInfoEventHander = this.m_ehPixelInfo;
            if (getGooglePixelInfoEventHander != null)
            {
                getGooglePixelInfoEventHander(obj);
            }
        }

        public void WndCmd(tagWinMapInfoCli obj)
        {
            GetMapInfoEventHander getMapInfoEventHander = this.m_ehMapInfo;
            if (getMapInfoEventHander != null)
            {
                getMapInfoEventHander(obj);
            }
        }

        public void WndCmd(tagOApiObjChageHdrCli obj)
        {
            GetObjChangeEventHander getObjChangeEventHander = this.m_ehObjChange;
            if (getObjChangeEventHander != null)
            {
                getObjChangeEventHander(obj);
            }
        }

        /// <summary>
        /// Takes no payload, only the event type, which picks the callback's meaning for the
        /// NullParam handler.
        /// </summary>
        public void WndCmd(eEventHanderType obj)
        {
            NullParamEventHander nullParamEventHander = this.m_ehNullParam;
            if (nullParamEventHander != null)
            {
                nullParamEventHander(obj);
            }
        }

        /// <summary>
        /// From this overload on, every WndCmd also requires obj to be non-null. A null array or
        /// object is dropped silently and never reaches the handler.
        /// </summary>
        public void WndCmd(tagOApiObjGroup[] obj)
        {
            GetObjGroupArrayEventHander getObjGroupArrayEventHander = this.m_ehGetGroups;
            if (getObjGroupArrayEventHander != null && obj != null)
            {
                getObjGroupArrayEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapDirections[] obj)
        {
            GetObjDirectionsArrayEventHander getObjDirectionsArrayEventHander = this.m_ehGetDirs;
            if (getObjDirectionsArrayEventHander != null && obj != null)
            {
                getObjDirectionsArrayEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapShape[] obj)
        {
            GetObjShapeArrayEventHander getObjShapeArrayEventHander = this.m_ehGetShapes;
            if (getObjShapeArrayEventHander != null && obj != null)
            {
                getObjShapeArrayEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapTrack[] obj)
        {
            GetObjTrackArrayEventHander getObjTrackArrayEventHander = this.m_ehGetTracks;
            if (getObjTrackArrayEventHander != null && obj != null)
            {
                getObjTrackArrayEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapSign[] obj)
        {
            GetObjSignArrayEventHander getObjSignArrayEventHander = this.m_ehGetSigns;
            if (getObjSignArrayEventHander != null && obj != null)
            {
                getObjSignArrayEventHander(obj);
            }
        }

        public void WndCmd(tagOApiObjGroup obj)
        {
            GetObjGroupEventHander getObjGroupEventHander = this.m_ehGetGroup;
            if (getObjGroupEventHander != null && obj != null)
            {
                getObjGroupEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapDirections obj)
        {
            GetObjDirectionsEventHander getObjDirectionsEventHander = this.m_ehGetDir;
            if (getObjDirectionsEventHander != null && obj != null)
            {
                getObjDirectionsEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapShape obj)
        {
            GetObjShapeEventHander getObjShapeEventHander = this.m_ehGetShape;
            if (getObjShapeEventHander != null && obj != null)
            {
                getObjShapeEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapTrack obj)
        {
            GetObjTrackEventHander getObjTrackEventHander = this.m_ehGetTrack;
            if (getObjTrackEventHander != null && obj != null)
            {
                getObjTrackEventHander(obj);
            }
        }

        public void WndCmd(tagOApiMapSign obj)
        {
            GetObjSignEventHander getObjSignEventHander = this.m_ehGetSign;
            if (getObjSignEventHander != null && obj != null)
            {
                getObjSignEventHander(obj);
            }
        }

        /// <summary>
        /// Item lists are usually built by the tagOApiItemListV1 converter. A null array is dropped
        /// here, and an empty array is still forwarded.
        /// </summary>
        public void WndCmd(tagOApiItemList[] obj)
        {
            GetObjListEventHander getObjListEventHander = this.m_ehGetObjList;
            if (getObjListEventHander != null && obj != null)
            {
                getObjListEventHander(obj);
            }
        }

        /// <summary>
        /// Forwards photo records, such as those from the tagOPhotoMapPic converter, to the handler
        /// stored in the LatlngByTime slot.
        /// </summary>
        public void WndCmd(tagOphotoMapPicCli[] obj)
        {
            GetLatlngByTimeEventHander getLatlngByTimeEventHander = this.m_ehGetLatlngByTime;
            if (getLatlngByTimeEventHander != null && obj != null)
            {
                getLatlngByTimeEventHander(obj);
            }
        }

        public void WndCmd(tagOmapGeoDecodeCli obj)
        {
            GetGeoDecodeEventHander getGeoDecodeEventHander = this.m_ehGeoDecode;
            if (getGeoDecodeEventHander != null && obj != null)
            {
                getGeoDecodeEventHander(obj);
            }
        }

        public void WndCmd(tagOmapLatlngCli obj)
        {
            GetLatlngEventHander getLatlngEventHander = this.m_ehGetLatlng;
            if (getLatlngEventHander != null && obj != null)
            {
                getLatlngEventHander(obj);
            }
        }

        /// <summary>
        /// Each SetEventHander overload overwrites the slot for its delegate type. Passing null
        /// unregisters that callback, because every raise tests for null first.
        /// </summary>
        public void SetEventHander(GetOmapPluginVerEventHander eh)
        {
            this.m_ehGetPluginVer = eh;
        }

        public void SetEventHander(GetSysCoordProjEventHander eh)
        {
            this.m_ehGetSysCoordProj = eh;
        }

        public void SetEventHander(GetCustomMapEventHander eh)
        {
            this.m_ehGetCusMap = eh;
        }

        public void SetEventHander(GetDefMapEventHander eh)
        {
            this.m_ehGetDefMap = eh;
        }

        public void SetEventHander(GetWebSocketConfEventHander eh)
        {
            this.m_ehGetWebSocketConf = eh;
        }

        public void SetEventHander(SetOmapBtnEventHander eh)
        {
            this.m_ehSetOmapBtn = eh;
        }

        public void SetEventHander(SetObjTreeEventHander eh)
        {
            this.m_ehSetObjTree = eh;
        }

        public void SetEventHander(GetContourEventHander eh)
        {
            this.m_ehGetContour = eh;
        }

        public void SetEventHander(GetOmapMapFileEventHander eh)
        {
            this.m_ehGetMapFile = eh;
        }

        public void SetEventHander(GetOmapMapDataEventHander eh)
        {
            this.m_ehGetOmapMapdata = eh;
        }

        public void SetEventHander(GetObjSrhResEventHander eh)
        {
            this.m_ehGetObjSrhRes = eh;
        }

        public void SetEventHander(GetProgressRateEventHander eh)
        {
            this.m_ehGetProgRate = eh;
        }

        public void SetEventHander(GetObjTreeStructEventHander eh)
        {
            this.m_ehGetObjTree = eh;
        }

        public void SetEventHander(GetSysCoorInfoEventHander eh)
        {
            this.m_ehSysCoorInfo = eh;
        }

        public void SetEventHander(GetSysCoorCenterEventHander eh)
        {
            this.m_ehSysCoorCenter = eh;
        }

        public void SetEventHander(GetGooglePixelInfoEventHander eh)
        {
            this.m_ehPixelInfo = eh;
        }

        public void SetEventHander(GetMapInfoEventHander eh)
        {
            this.m_ehMapInfo = eh;
        }

        public void SetEventHander(GetObjChangeEventHander eh)
        {
            this.m_ehObjChange = eh;
        }

        public void SetEventHander(NullParamEventHander eh)
        {
            this.m_ehNullParam = eh;
        }

        public void SetEventHander(GetObjGroupArrayEventHander eh)
        {
            this.m_ehGetGroups = eh;
        }

        public void SetEventHander(GetObjDirectionsArrayEventHander eh)
        {
            this.m_ehGetDirs = eh;
        }

        public void SetEventHander(GetObjShapeArrayEventHander eh)
        {
            this.m_ehGetShapes = eh;
        }

        public void SetEventHander(GetObjTrackArrayEventHander eh)
        {
            this.m_ehGetTracks = eh;
        }

        public void SetEventHander(GetObjSignArrayEventHander eh)
        {
            this.m_ehGetSigns = eh;
        }

        public void SetEventHander(GetObjGroupEventHander eh)
        {
            this.m_ehGetGroup = eh;
        }

        public void SetEventHander(GetObjDirectionsEventHander eh)
        {
            this.m_ehGetDir = eh;
        }

        public void SetEventHander(GetObjShapeEventHander eh)
        {
            this.m_ehGetShape = eh;
        }

        public void SetEventHander(GetObjTrackEventHander eh)
        {
            this.m_ehGetTrack = eh;
        }

        public void SetEventHander(GetObjSignEventHander eh)
        {
            this.m_ehGetSign = eh;
        }

        public void SetEventHander(GetObjListEventHander eh)
        {
            this.m_ehGetObjList = eh;
        }

        public void SetEventHander(GetLatlngByTimeEventHander eh)
        {
            this.m_ehGetLatlngByTime = eh;
        }

        public void SetEventHander(GetGeoDecodeEventHander eh)
        {
            this.m_ehGeoDecode = eh;
        }

        public void SetEventHander(GetLatlngEventHander eh)
        {
            this.m_ehGetLatlng = eh;
        }

        /// <summary>
        /// Clears the progress slot. The eh argument is never compared with the stored delegate, so
        /// any call removes whatever progress handler is registered.
        /// </summary>
        public void CancelEventHander(GetProgressRateEventHander eh)
        {
            this.m_ehGetProgRate = null;
        }

        

        /// <summary>
        /// Converts a zero-terminated UTF-8 byte string at a native address into a managed string.
        /// A null pointer returns an empty string. There is no length limit, so the pointer must
        /// reach a terminator within readable memory.
        /// </summary>
        public unsafe string cast_strUtf8_to_String(sbyte* strUtf8)
        {
            if (strUtf8 == null)
            {
                return "";
            }
            sbyte* ptr = strUtf8;
            // Walks forward until the first zero byte. After the loop, ptr points at the
            // terminator.
            if (*ptr != 0)
            {
                do
                {
                    ptr++;
                }
                while (*ptr != 0);
            }
            // The count includes the terminator. For the bytes 'a','b',0, ptr stops two bytes in
            // and num is 3.
            int num = (int)(ptr - strUtf8 + 1);
            
            byte[] array = new byte[num];
            
            int num2 = 0;
            // Copies byte by byte into a managed array so that decoding no longer touches native
            // memory.
            if (0 < num)
            {
                do
                {
                    array[num2] = (byte)strUtf8[num2];
                    num2++;
                }
                while (num2 < num);
            }
            char[] trimChars = new char[]
			{
				'\0'
			};
            // The copied terminator decodes to a '\0' character, which TrimEnd removes. The bytes
            // 'a','b',0 therefore give "ab".
            string result = Encoding.UTF8.GetString(array).TrimEnd(trimChars);
            return result;
        }

        /// <summary>
        /// Reads three consecutive 32-bit ints at offsets 0, 4 and 8. Null input gives null, and
        /// WndCmd(tagPluginVer) forwards null as is.
        /// </summary>
        public unsafe tagPluginVer Dll2CLI(tagOApiPluginVer* pPluginVer)
        {
            if (pPluginVer == null)
            {
                return null;
            }
            
            tagPluginVer tagPluginVer = new tagPluginVer();

            tagPluginVer.iOmapVer = *(int*)pPluginVer;
            tagPluginVer.iCadPluginVer = *(int*)((byte*)pPluginVer + 4);
            tagPluginVer.iGisPluginVer = *(int*)((byte*)pPluginVer + 8);
            return tagPluginVer;
        }

        /// <summary>
        /// Copies a projection record. iVersion is at offset 0, the two type ints are at 520 and
        /// 524, and the doubles lie between offsets 232 and 512. Null input gives null.
        /// </summary>
        public unsafe tagPrj Dll2CLI(_tagOApiPrj* pPrj)
        {
            if (pPrj == null)
            {
                return null;
            }
            
            tagPrj tagPrj = new tagPrj();

            tagPrj.dAngularUnit = *(double*)((byte*)pPrj + 328);
            tagPrj.dAzimuth = *(double*)((byte*)pPrj + 504);
            tagPrj.dCentralMeridian = *(double*)((byte*)pPrj + 424);
            tagPrj.dFalseEasting = *(double*)((byte*)pPrj + 408);
            tagPrj.dFalseNorthing = *(double*)((byte*)pPrj + 416);
            tagPrj.dInverseFlattening = *(double*)((byte*)pPrj + 248);
            tagPrj.dLatitude_Of_1st_Point = *(double*)((byte*)pPrj + 472);
            tagPrj.dLatitude_Of_2nd_Point = *(double*)((byte*)pPrj + 480);
            tagPrj.dLatitudeOfCenter = *(double*)((byte*)pPrj + 448);
            tagPrj.dLatitudeOfOrigin = *(double*)((byte*)pPrj + 440);
            tagPrj.dLinearUnit = *(double*)((byte*)pPrj + 368);
            tagPrj.dLongitude_Of_1st_Point = *(double*)((byte*)pPrj + 488);
            tagPrj.dLongitude_Of_2nd_Point = *(double*)((byte*)pPrj + 496);
            tagPrj.dLongitudeOfCenter = *(double*)((byte*)pPrj + 512);
            tagPrj.dPrimeMeridian = *(double*)((byte*)pPrj + 288);
            tagPrj.dScaleFactor = *(double*)((byte*)pPrj + 432);
            tagPrj.dSemimajorAxis = *(double*)((byte*)pPrj + 232);
            tagPrj.dSemiminorAxis = *(double*)((byte*)pPrj + 240);
            tagPrj.dStandardParallel_1 = *(double*)((byte*)pPrj + 456);
            tagPrj.dStandardParallel_2 = *(double*)((byte*)pPrj + 464);
            tagPrj.iCoordType = *(int*)((byte*)pPrj + 524);
            tagPrj.iPrjType = *(int*)((byte*)pPrj + 520);
            tagPrj.iVersion = *(int*)pPrj;
            // String fields are stored inline in the record. Each field must hold its own zero
            // terminator, because reading stops only at the first zero byte and not at the start
            // of the next field.
            tagPrj.strAngularUnit = cast_strUtf8_to_String((sbyte*)pPrj + 296);
            tagPrj.strDatum = cast_strUtf8_to_String((sbyte*)pPrj + 164);
            tagPrj.strGeogcs = cast_strUtf8_to_String((sbyte*)pPrj + 100);
            tagPrj.strLinearUnit = cast_strUtf8_to_String((sbyte*)pPrj + 336);
            tagPrj.strPrjName = cast_strUtf8_to_String((sbyte*)pPrj + 36);
            tagPrj.strPrjType = cast_strUtf8_to_String((sbyte*)pPrj + 4);
            tagPrj.strProjection = cast_strUtf8_to_String((sbyte*)pPrj + 376);
            tagPrj.strSpheroid = cast_strUtf8_to_String((sbyte*)pPrj + 196);
            return tagPrj;
        }

        /// <summary>
        /// Converts nDm default map records laid out back to back, 488 bytes apart. A null pointer
        /// returns null, and a count of zero with a valid pointer returns an empty array.
        /// </summary>
        public unsafe tagDefMap[] Dll2CLI(tagOApiDefMap* pDms, int nDm)
        {
            // The array is allocated before the pointer is checked, so a negative nDm throws
            // OverflowException even when pDms is null.
            tagDefMap[] array = new tagDefMap[nDm];
            if (array != null && pDms != null)
            {
                int num = 0;
                if (0 < nDm)
                {
                    // ptr starts 8 bytes into each record, so the negative offsets reach the
                    // fields in front of it. idMap is at record offset 0 and strName is inline at
                    // offset 28.
                    byte* ptr = (byte*)pDms + 8;
                    do
                    {
                        array[num] = new tagDefMap();
                        array[num].iCoordType = *(int*)(ptr + 4);
                        array[num].idMap = *(int*)(ptr - 8);
                        array[num].iMaxLevel = *(int*)ptr;
                        array[num].iMinLevel = *(int*)(ptr - 4);
                        array[num].iTileFormat = *(int*)(ptr + 8);
                        array[num].iTileSize = *(int*)(ptr + 12);
                        array[num].iVersion = (uint)(*(int*)(ptr + 16));
                        array[num].strName = cast_strUtf8_to_String((sbyte*)(ptr + 20));
                        num++;
                        // Advances by one record. Record k begins at pDms + 488*k, so for k = 2
                        // ptr is pDms + 976 + 8.
                        ptr += 488;
                    }
                    while (num < nDm);
                }
                return array;
            }
            return null;
        }

        /// <summary>
        /// Converts nCm custom map records spaced 1088 bytes apart. A null pointer returns null,
        /// and a negative count throws OverflowException when the array is allocated.
        /// </summary>
        public unsafe tagCustomMap[] Dll2CLI(tagOApiCustomMap* pCms, int nCm)
        {
            tagCustomMap[] array = new tagCustomMap[nCm];
            if (array != null && pCms != null)
            {
                int num = 0;
                if (0 < nCm)
                {
                    // ptr starts at record offset 44, where the bUseLayer byte sits. The ints
                    // before it are read at offsets 0 to 40, and the later fields are read at
                    // positive offsets.
                    byte* ptr = (byte*)pCms + 44;
                    do
                    {
                        array[num] = new tagCustomMap();
                        array[num].bIsSatellite = *(byte*)(ptr + 1);
                        array[num].bUseLayer = *(byte*)ptr;
                        array[num].iCoordType = *(int*)(ptr - 16);
                        array[num].idLayerBig = *(int*)(ptr - 40);
                        array[num].idLayerSmall = *(int*)(ptr - 36);
                        array[num].idMap = *(int*)(ptr - 44);
                        // The host range is two single bytes at record offsets 176 and 177, just
                        // after the 16-bit port at offset 174.
                        array[num].iHostEnd = *(byte*)(ptr + 133);
                        array[num].iHostStart = *(byte*)(ptr + 132);
                        array[num].iLayerBigFlag = (uint)(*(int*)(ptr - 32));
                        array[num].iLayerSmallFlag = (uint)(*(int*)(ptr - 28));
                        array[num].iMaxLevel = *(int*)(ptr - 20);
                        array[num].iMinLevel = *(int*)(ptr - 24);
                        array[num].iTileFormat = *(int*)(ptr - 12);
                        array[num].iTileSize = *(int*)(ptr - 8);
                        array[num].iVersion = (uint)(*(int*)(ptr - 4));
                        array[num].wPort = *(ushort*)(ptr + 130);
                        // Three inline strings: the name at record offset 46, the host at 110 and
                        // the URL at 178. Each must be zero-terminated inside its region.
                        array[num].strName = cast_strUtf8_to_String((sbyte*)(ptr + 2));
                        array[num].strHost = cast_strUtf8_to_String((sbyte*)(ptr + 66));
                        array[num].strUrl = cast_strUtf8_to_String((sbyte*)(ptr + 134));
                        num++;
                        // Record k starts at pCms + 1088*k. With k = 1, ptr becomes pCms + 1132,
                        // which is that record's bUseLayer byte.
                        ptr += 1088;
                    }
                    while (num < nCm);
                }
                return array;
            }
            return null;
        }

        /// <summary>
        /// Copies a WebSocket configuration. The flag, IP limit and port are 32-bit ints at offsets
        /// 0, 4 and 8, four inline strings start at offsets 12, 76, 332 and 588, and two ints sit
        /// at 844 and 848.
        /// </summary>
        public unsafe tagWebSocketConf Dll2CLI(tagOApiWebSocketConf* pWsc)
        {
            if (pWsc == null)
            {
                return null;
            }
            tagWebSocketConf tagWebSocketConf = new tagWebSocketConf();
            tagWebSocketConf.bHttpTileService = *(int*)((byte*)pWsc + 844);
            tagWebSocketConf.dwWssUserLimitIP = (uint)(*(int*)((byte*)pWsc + 4));
            tagWebSocketConf.iWssFlag = *(int*)pWsc;
            // The port is read as a full 32-bit int and stored unsigned. A negative native value
            // would become a large uint.
            tagWebSocketConf.wPort = (uint)(*(int*)((byte*)pWsc + 8));
            tagWebSocketConf.iThreeInterfType = (uint)(*(int*)((byte*)pWsc + 848));
            tagWebSocketConf.strPsk = cast_strUtf8_to_String((sbyte*)pWsc + 12);
            tagWebSocketConf.strSslCaFn = cast_strUtf8_to_String((sbyte*)pWsc + 76);
            tagWebSocketConf.strSslCertFn = cast_strUtf8_to_String((sbyte*)pWsc + 332);
            tagWebSocketConf.strSslKeyFn = cast_strUtf8_to_String((sbyte*)pWsc + 588);
            return tagWebSocketConf;
        }

        /// <summary>
        /// Copies a contour request header. idMap is a 64-bit value at offset 0, and the two
        /// corners are doubles at offsets 16 to 40. iRet at offset 68 is the same field that
        /// DecodeContour tests before decoding the payload.
        /// </summary>
        public unsafe tagOmapReqContourCli Dll2CLI(tagOmapReqContour* pCon)
        {
            if (pCon == null)
            {
                return null;
            }
            tagOmapReqContourCli tagOmapReqContourCli = new tagOmapReqContourCli();
            tagOmapReqContourCli.bRealLl = *((byte*)pCon + 48);
            tagOmapReqContourCli.iCheckFlag = *(int*)((byte*)pCon + 60);
            tagOmapReqContourCli.idMap = *(long*)pCon;
            tagOmapReqContourCli.iElevValue = *(int*)((byte*)pCon + 56);
            tagOmapReqContourCli.iMapLevel = *(int*)((byte*)pCon + 52);
            tagOmapReqContourCli.iPostCnt = *(int*)((byte*)pCon + 104);
            tagOmapReqContourCli.x_lng1 = *(double*)((byte*)pCon + 16);
            tagOmapReqContourCli.y_lat1 = *(double*)((byte*)pCon + 24);
            tagOmapReqContourCli.x_lng2 = *(double*)((byte*)pCon + 32);
            tagOmapReqContourCli.y_lat2 = *(double*)((byte*)pCon + 40);
            tagOmapReqContourCli.iRet = *(int*)((byte*)pCon + 68);
            tagOmapReqContourCli.iCheckResult = *(int*)((byte*)pCon + 64);
            tagOmapReqContourCli.iNeedVip = *(int*)((byte*)pCon + 72);
            return tagOmapReqContourCli;
        }

        /// <summary>
        /// The hash is a fixed 16-byte copy taken from offset 44. The info text is not inline:
        /// offset 64 holds a pointer to it, and a null pointer there gives an empty string.
        /// </summary>
        public unsafe tagOApiSysCoorInfoCli Dll2CLI(tagOApiSysCoorInfo* pSci)
        {
            if (pSci == null)
            {
                return null;
            }
            tagOApiSysCoorInfoCli tagOApiSysCoorInfoCli = new tagOApiSysCoorInfoCli();
            tagOApiSysCoorInfoCli.iCoorType = *(int*)((byte*)pSci + 40);
            byte[] array = new byte[16];
            tagOApiSysCoorInfoCli.hash = array;
            int num = 0;
            byte* ptr = (byte*)pSci + 44;
            do
            {
                array[num] = *(ptr + num);
                num++;
            }
            while (num < 16);
            sbyte* ptr2 = *(sbyte**)((byte*)pSci + 64);
            tagOApiSysCoorInfoCli.strInfo = cast_strUtf8_to_String(ptr2);
            return tagOApiSysCoorInfoCli;
        }
		
        /// <summary>
        /// Converts pixel info records spaced 104 bytes apart. Only two doubles at offsets 0 and 8
        /// and the level int at offset 16 are kept. A count of zero or less, or a null pointer,
        /// returns null rather than an empty array.
        /// </summary>
        public unsafe tagOApiPixelInfoCli[] Dll2CLI(tagOApiPixelInfo* pOpi, int nOpi)
        {
            if (nOpi > 0 && pOpi != null)
            {
                byte* ptr;
                int num = 0;
                tagOApiPixelInfoCli tagOApiPixelInfoCli = null;
                tagOApiPixelInfoCli[] array = new tagOApiPixelInfoCli[nOpi];
                if (0 < nOpi)
                {
                    ptr = (byte*)pOpi + 16;
                    do
                    {
                        array[num] = new tagOApiPixelInfoCli();
                        tagOApiPixelInfoCli = array[num];
                        tagOApiPixelInfoCli.dMeterX = *(double*)(ptr - 16);
                        tagOApiPixelInfoCli.dMeterY = *(double*)(ptr - 8);
                        tagOApiPixelInfoCli.iLevel = *(int*)ptr;
                        num++;
                        // Record k starts at pOpi + 104*k, so with k = 3 the level is read at pOpi
                        // + 328.
                        ptr += 104;
                    }
                    while (num < nOpi);
                }
                return array;
            }
            return null;
        }

        /// <summary>
        /// Reads a map window record with its first point at offsets 0 and 8, a flag byte at 16, a
        /// second point at 24 and 32, and two ints at 44 and 48. Null input gives null.
        /// </summary>
        public unsafe tagWinMapInfoCli Dll2CLI(tagWinMapInfo* pWmi)
        {
            if (pWmi == null)
            {
                return null;
            }
            
            tagWinMapInfoCli tagWinMapInfoCli = new tagWinMapInfoCli();

            tagWinMapInfoCli.lng = *(double*)pWmi;
            tagWinMapInfoCli.lat = *(double*)((byte*)pWmi + 8);
            byte b = *((byte*)pWmi + 16);
            tagWinMapInfoCli.bReal = b;
            tagWinMapInfoCli.x_lng = *(double*)((byte*)pWmi + 24);
            tagWinMapInfoCli.y_lat = *(double*)((byte*)pWmi + 32);
            tagWinMapInfoCli.bReal2 = b;
            tagWinMapInfoCli.iMapLevel = *(int*)((byte*)pWmi + 44);
            tagWinMapInfoCli.iMapType = *(int*)((byte*)pWmi + 48);
            return tagWinMapInfoCli;
        }

        /// <summary>
        /// Converts item list records spaced 108 bytes apart. Each record holds an id and a type in
        /// its first eight bytes, followed by an inline name that must be zero-terminated within
        /// the record.
        /// </summary>
        public unsafe tagOApiItemList[] Dll2CLI(tagOApiItemListV1* pOlvs, int nOlv)
        {
            tagOApiItemList[] array = new tagOApiItemList[nOlv];
            if (array != null && pOlvs != null)
            {
                int num = 0;
                if (0 < nOlv)
                {
                    byte* ptr = (byte*)pOlvs + 8;
                    do
                    {
                        array[num] = new tagOApiItemList();
                        array[num].idObj = (uint)(*(int*)(ptr - 8));
                        array[num].iType = *(int*)(ptr - 4);
                        array[num].strName = cast_strUtf8_to_String((sbyte*)ptr);
                        num++;
                        ptr += 108;
                    }
                    while (num < nOlv);
                }
                return array;
            }
            return null;
        }

        /// <summary>
        /// Converts photo records spaced 40 bytes apart. idPic is 64-bit at offset 0, the time is
        /// at 8, lat and lng are at 16 and 24, and two ints are at 32 and 36. A null pointer
        /// returns null.
        /// </summary>
        public unsafe tagOphotoMapPicCli[] Dll2CLI(tagOPhotoMapPic* pOmp, int nOmp)
        {
            tagOphotoMapPicCli[] array = new tagOphotoMapPicCli[nOmp];
            if (array != null && pOmp != null)
            {
                int num = 0;
                if (0 < nOmp)
                {
                    byte* ptr = (byte*)pOmp + 36;
                    do
                    {
                        array[num] = new tagOphotoMapPicCli();
                        array[num].iAction = *(int*)(ptr - 4);
                        array[num].idPic = *(long*)(ptr - 36);
                        array[num].iTmp = *(int*)ptr;
                        array[num].lat = *(double*)(ptr - 20);
                        array[num].lng = *(double*)(ptr - 12);
                        array[num].tmPhoto = (uint)(*(int*)(ptr - 28));
                        num++;
                        ptr += 40;
                    }
                    while (num < nOmp);
                }
                return array;
            }
            return null;
        }

        /// <summary>
        /// In this record lat comes first, at offset 0, and lng at offset 8. tagOApiRelatePointV1
        /// stores them in the opposite order, so the offsets are not interchangeable. Null input
        /// returns null.
        /// </summary>
        public unsafe tagOmapLatlngCli Dll2CLI(tagOmapLatlng* poll)
        {
            tagOmapLatlngCli tagOmapLatlngCli = new tagOmapLatlngCli();
            if (poll != null && tagOmapLatlngCli != null)
            {
                tagOmapLatlngCli.bReal = *((byte*)poll + 16);
                tagOmapLatlngCli.lat = *(double*)poll;
                tagOmapLatlngCli.lng = *(double*)((byte*)poll + 8);
                return tagOmapLatlngCli;
            }
            return null;
        }

        /// <summary>
        /// Reads lng from offset 0 and lat from offset 8, then the flag byte at 16 and the
        /// projected x and y at 24 and 32.
        /// </summary>
        public unsafe tagOApiRelatePoint Dll2CLI(tagOApiRelatePointV1* pOrp)
        {
            tagOApiRelatePoint tagOApiRelatePoint = new tagOApiRelatePoint();
            if (tagOApiRelatePoint != null && pOrp != null)
            {
                tagOApiRelatePoint.bReal = *((byte*)pOrp + 16);
                tagOApiRelatePoint.x = *(double*)((byte*)pOrp + 24);
                tagOApiRelatePoint.y = *(double*)((byte*)pOrp + 32);
                tagOApiRelatePoint.lat = *(double*)((byte*)pOrp + 8);
                tagOApiRelatePoint.lng = *(double*)pOrp;
                return tagOApiRelatePoint;
            }
            return null;
        }

        /// <summary>
        /// Copies a search request. Version, option, type, parent, shape and flag values fill the
        /// first 28 bytes, the search text starts inline at offset 28, the search value is at 128
        /// and the case flag byte at 132.
        /// </summary>
        public unsafe tagOApiObjectSrhReqCli Dll2CLI(tagOApiObjectSrhReq* pSrhDll)
        {
            tagOApiObjectSrhReqCli tagOApiObjectSrhReqCli = new tagOApiObjectSrhReqCli();
            if (pSrhDll != null && tagOApiObjectSrhReqCli != null)
            {
                tagOApiObjectSrhReqCli.bNoCase = *((byte*)pSrhDll + 132);
                tagOApiObjectSrhReqCli.bNoChild = *((byte*)pSrhDll + 20);
                tagOApiObjectSrhReqCli.idParent = (uint)(*(int*)((byte*)pSrhDll + 12));
                tagOApiObjectSrhReqCli.idShapeSelect = (uint)(*(int*)((byte*)pSrhDll + 16));
                tagOApiObjectSrhReqCli.iMaxCnt = *(int*)((byte*)pSrhDll + 24);
                tagOApiObjectSrhReqCli.iObjType = *(int*)((byte*)pSrhDll + 8);
                tagOApiObjectSrhReqCli.iReqVer = *(int*)pSrhDll;
                tagOApiObjectSrhReqCli.iSrhOpt = *(int*)((byte*)pSrhDll + 4);
                tagOApiObjectSrhReqCli.iSrhValue = *(int*)((byte*)pSrhDll + 128);
                tagOApiObjectSrhReqCli.strSrhTxt = cast_strUtf8_to_String((sbyte*)pSrhDll + 28);
                return tagOApiObjectSrhReqCli;
            }
            return null;
        }

        /// <summary>
        /// Copies a map sign record. The first 28 bytes hold time, position and altitude, the name
        /// is inline at offset 28, and most later settings are single bytes. Null input returns
        /// null.
        /// </summary>
        public unsafe tagOApiMapSign Dll2CLI(tagOApiMapSignV2* pSignDll)
        {
            
            tagOApiMapSign tagOApiMapSign = new tagOApiMapSign();
            if (pSignDll != null && tagOApiMapSign != null)
            {
                byte* p = (byte*)pSignDll;
                tagOApiMapSign.iTime = (uint)(*(int*)p);
                tagOApiMapSign.lat = *(double*)(p + 8);
                tagOApiMapSign.lng = *(double*)(p + 16);
                tagOApiMapSign.iAltitude = *(int*)(p + 24);
                tagOApiMapSign.strName = cast_strUtf8_to_String((sbyte*)(p + 28));
                // The comment pointer is pointer-sized. A null pointer leaves pstrComment unset,
                // not set to an empty string.
                sbyte* num = *(sbyte**)(p + 128);
                if (num != null)
                {
                    tagOApiMapSign.pstrComment = cast_strUtf8_to_String(num);
                }
                // The single-byte flags directly follow the 8-byte comment pointer at offset 128,
                // starting at offset 136.
                tagOApiMapSign.bEditMode = *(p + 136);
                tagOApiMapSign.iOverlayIdx = *(p + 137);
                tagOApiMapSign.bRealLl = *(p + 138);
                tagOApiMapSign.iTxtShowSta = *(p + 139);
                tagOApiMapSign.iTxtShowStaSet = *(p + 140);
                // The picture, extended info and event settings are written through the objects
                // returned by pic, ei and mse. The sign is returned with those objects and no new
                // ones are created here.
                tagOApiMapSign.tagSignPic tagSignPic = tagOApiMapSign.pic;
                tagSignPic.iSignAlignFlag = *(p + 144);
                tagSignPic.iSignPicNum = *(p + 145);
                tagSignPic.iPicScale = *(p + 146);
                tagSignPic.iSignPic = *(int*)(p + 148);
                tagSignPic.dwSignClr = (uint)(*(int*)(p + 152));
                tagSignPic.iSignPicNumOffx = *(p + 156);
                tagSignPic.iSignPicNumOffy = *(p + 157);
                tagSignPic.iSignPicNumClr = *(p + 158);
                tagSignPic.iSignPicNumSize = *(p + 159);
                tagOApiMapSign.iTxtType = *(p + 160);
                tagOApiMapSign.iShowLevel = *(p + 161);
                tagOApiMapSign.iShowLevelBak = *(p + 162);
                tagOApiMapSign.iShowLevelMax = *(p + 163);
                tagOApiMapSign.bTimeUncertain = *(p + 164);
                tagOApiMapSign.tagMapSignExtInfo tagMapSignExtInfo = tagOApiMapSign.ei;
                tagMapSignExtInfo.strFontName = cast_strUtf8_to_String((sbyte*)(p + 168));
                tagMapSignExtInfo.bShowComment = *(p + 268);
                tagMapSignExtInfo.bCommentAlign = *(p + 269);
                tagMapSignExtInfo.bFontZoomWithMap = *(p + 270);
                tagMapSignExtInfo.bFontWithBox = *(p + 271);
                tagMapSignExtInfo.iFontAlpha = *(p + 272);
                tagMapSignExtInfo.bFontEffect = *(p + 273);
                tagMapSignExtInfo.bFontBkStyle = *(p + 274);
                tagMapSignExtInfo.nFontBindLevel = *(p + 275);
                // The byte at offset 276 is the minimum level and the byte at 277 the maximum. The
                // two reads are written in reverse order, and the same applies at offsets 414 and
                // 415.
                tagMapSignExtInfo.nFontMaxLevel = *(p + 277);
                tagMapSignExtInfo.nFontMinLevel = *(p + 276);
                tagMapSignExtInfo.iFontSize = *(int*)(p + 280);
                tagMapSignExtInfo.dwFontClr = (uint)(*(int*)(p + 284));
                tagMapSignExtInfo.dwFontBkClr = (uint)(*(int*)(p + 288));
                tagMapSignExtInfo.fFontRotateAngle = *(float*)(p + 292);
                tagMapSignExtInfo.bNoHotFontEvent = *(p + 296);
                tagMapSignExtInfo.idExt = *(long*)(p + 304);
                // Reads ten consecutive 64-bit values from offsets 312 to 391 into idExtBak. The
                // next field, bExtEditable, sits at offset 392, right after them.
                int num2 = 0;
                byte* ptr = p + 312;
                do
                {
                    tagMapSignExtInfo.idExtBak[num2] = *(long*)ptr;
                    num2++;
                    ptr += 8;
                }
                while (num2 < 10);
                tagMapSignExtInfo.bExtEditable = *(p + 392);
                tagMapSignExtInfo.nExtDataLen = *(int*)(p + 396);
                // The extension type name is inline at offset 400, and the map flags start at 410.
                // That leaves ten bytes, so the name and its terminator must fit inside them.
                tagMapSignExtInfo.strExtTypeName = cast_strUtf8_to_String((sbyte*)(p + 400));
                tagMapSignExtInfo.bExtMapShow = *(p + 410);
                tagMapSignExtInfo.bExtMapThumb = *(p + 411);
                tagMapSignExtInfo.bExtMapZoom = *(p + 412);
                tagMapSignExtInfo.nExtMapBindLevel = *(p + 413);
                tagMapSignExtInfo.nExtMapMaxLevel = *(p + 415);
                tagMapSignExtInfo.nExtMapMinLevel = *(p + 414);
                tagMapSignExtInfo.nExtMapAlpha = *(p + 416);
                tagMapSignExtInfo.fMapRotateAngle = *(float*)(p + 420);
                tagMapSignExtInfo.bNoHotMapEvent = *(p + 424);
                tagMapSignExtInfo.nExtMapWidth = *(int*)(p + 428);
                tagMapSignExtInfo.nExtMapHeight = *(int*)(p + 432);
                tagMapSignExtInfo.fXScale = *(float*)(p + 436);
                tagMapSignExtInfo.fYScale = *(float*)(p + 440);
                // The event radius and colour are the last two ints read, at offsets 448 and 452.
                tagOApiMapSign.tagMapSignEvent tagMapSignEvent = tagOApiMapSign.mse;
                tagMapSignEvent.nRadius = (uint)(*(int*)(p + 448));
                tagMapSignEvent.dwShowClr = (uint)(*(int*)(p + 452));
                return tagOApiMapSign;
            }
            return null;
        }

        /// <summary>
        /// Copies a group record. nChild is at offset 0, the name is inline at 12, the flag bytes
        /// run from 112 to 133, the link text is inline at 134 and one more int is at 392.
        /// </summary>
        public unsafe tagOApiObjGroup Dll2CLI(tagOApiObjGroupV2* pGroupDll)
        {
            tagOApiObjGroup tagOApiObjGroup = new tagOApiObjGroup();
            if (pGroupDll != null && tagOApiObjGroup != null)
            {
                tagOApiObjGroup.bAutoLoad = *((byte*)pGroupDll + 114);
                tagOApiObjGroup.bGroup = *((byte*)pGroupDll + 113);
                tagOApiObjGroup.iShowLevelBak = *((byte*)pGroupDll + 116);
                tagOApiObjGroup.iShowLevel = *((byte*)pGroupDll + 115);
                tagOApiObjGroup.bShare = *((byte*)pGroupDll + 118);
                tagOApiObjGroup.dwBind = (uint)(*(int*)((byte*)pGroupDll + 124));
                tagOApiObjGroup.dwBindCheck = (uint)(*(int*)((byte*)pGroupDll + 128));
                tagOApiObjGroup.bLink = *((byte*)pGroupDll + 132);
                tagOApiObjGroup.bLinkAutoCheck = *((byte*)pGroupDll + 133);
                tagOApiObjGroup.biChildiOverlay = (uint)(*(int*)((byte*)pGroupDll + 392));
                tagOApiObjGroup.bNotHotId = *((byte*)pGroupDll + 120);
                tagOApiObjGroup.bReadOnly = *((byte*)pGroupDll + 119);
                tagOApiObjGroup.bRelate = *((byte*)pGroupDll + 121);
                tagOApiObjGroup.bSaveMerge = *((byte*)pGroupDll + 112);
                tagOApiObjGroup.nChild = *(int*)pGroupDll;
                tagOApiObjGroup.strName = cast_strUtf8_to_String((sbyte*)pGroupDll + 12);
                tagOApiObjGroup.strLink = cast_strUtf8_to_String((sbyte*)pGroupDll + 134);
                return tagOApiObjGroup;
            }
            return null;
        }
		
        /// <summary>
        /// The return value is marshalled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool AddObjTree(tagOApiObjTree pObjTree, uint idParent)
        {
            // Prepares the shared buffer lazily on the first add, or on the first add after a
            // failure. The idParent of that call is the one passed to PrePareSetObjTree.
            if (m_ptagBuf == null)
            {
                PrePareSetObjTree(idParent);
            }
            // Successful adds keep accumulating into the same m_ptagBuf, so consecutive calls
            // build one buffer.
            bool result = AddObjTreeToBuf(m_ptagBuf, pObjTree, idParent);
            if (!result)
            {
                if (m_ptagBuf != null)
                {
                    // The buffer's first field is tested as a 32-bit value and then freed as a
                    // pointer. The inner block is released before the buffer that holds the
                    // pointer to it.
                    if (*(int*)m_ptagBuf != 0)
                    {
                        NativeMethods.free(*(void**)m_ptagBuf);
                    }
                    NativeMethods.free((void*)m_ptagBuf);
                }
                // Resetting to null after the free prevents later calls from reusing freed memory
                // and makes the next AddObjTree prepare a new buffer.
                m_ptagBuf = null;
            }
            return result;
        }


        /// <summary>
        /// Turns native object data items into managed id items and raises the SetObjTree handler.
        /// Items are 64 bytes apart, and the data length, type, id and parent are 32-bit values at
        /// offsets 0, 4, 8 and 12.
        /// </summary>
        public unsafe void SetObjTree(tagOApiObjDataItem* pData, int nItem)
        {
            tagOApiObjIdItem[] array = null;
            SetObjTreeEventHander setObjTreeEventHander;
            // With a zero count or a null pointer the handler is still raised, but with a null
            // array. A negative count with a valid pointer throws OverflowException at allocation.
            if (nItem == 0 || pData == null)
            {
                setObjTreeEventHander = this.m_ehSetObjTree;
                if (setObjTreeEventHander != null)
                {
                    setObjTreeEventHander(array);
                }
                return;
            }
            array = new tagOApiObjIdItem[nItem];
            int num = 0;
            if (0 < nItem)
            {
                byte* ptr = (byte*)pData + 12;
                do
                {
                    array[num] = new tagOApiObjIdItem();
                    array[num].idObj = (uint)(*(int*)(ptr - 4));
                    array[num].idParent = (uint)(*(int*)ptr);
                    array[num].iDataLen = *(int*)(ptr - 12);
                    array[num].iObjType = *(int*)(ptr - 8);
                    // The 64-bit value at item offset 16 is split in two: the high half becomes
                    // idLayer and the low half idGis. For 0x0000000500000007, idLayer is 5 and
                    // idGis is 7.
                    array[num].idLayer = (int)(*(long*)(ptr + 4) >> 32);
                    array[num].idGis = (int)(*(long*)(ptr + 4));
                    num++;
                    // Item k starts at pData + 64*k, so for k = 1 the parent id is read at pData +
                    // 76.
                    ptr += 64;
                }
                while (num < nItem);
            }
            setObjTreeEventHander = this.m_ehSetObjTree;
            if (setObjTreeEventHander != null)
            {
                setObjTreeEventHander(array);
            }
        }
		
        /// <summary>
        /// Handles a contour response. It may decode the attached object payload into the tree
        /// first, then raises the contour handler with the copied header. A null pReq does nothing
        /// at all.
        /// </summary>
        public unsafe void DecodeContour(tagOmapReqContour* pReq)
        {
            if (pReq != null)
            {
                // The payload is decoded only when the int at offset 68, which is iRet in Dll2CLI,
                // is zero or more or exactly -102. Any other negative value skips straight to
                // raising the handler.
                if (*(int*)((byte*)pReq + 68) >= 0 || *(int*)((byte*)pReq + 68) == -102)
                {
                    // The payload starts 192 bytes past the request header. Its address is written
                    // back into the native struct's pointer field at offset 80.
                    byte* ptr = (byte*)pReq + 192;
                    *(byte**)((byte*)pReq + 80) = ptr;
                    // The payload is decoded only when the int at offset 88 is positive.
                    if (*(int*)((byte*)pReq + 88) > 0)
                    {
                        DecodeOmapObjBuf2TreeStruct((tagOApiObjectOptHdr*)ptr);
                    }
                }
                // The handler is raised whether or not a payload was decoded, so it also receives
                // requests with other negative iRet values.
                tagOmapReqContourCli tagOmapReqContourCli = Dll2CLI(pReq);
                if (tagOmapReqContourCli != null)
                {
                    GetContourEventHander getContourEventHander = this.m_ehGetContour;
                    if (getContourEventHander != null)
                    {
                        getContourEventHander(tagOmapReqContourCli);
                    }
                }
            }
        }


        /// <summary>
        /// Converts through the tagOmapGetMapFile overload of Dll2CLI and forwards its result
        /// without a null check, so a handler may receive null.
        /// </summary>
        public unsafe void DecodeMapFile(tagOmapGetMapFile* pMapFile)
        {
            tagOmapGetMapFileCli obj = Dll2CLI(pMapFile);
            GetOmapMapFileEventHander getOmapMapFileEventHander = this.m_ehGetMapFile;
            if (getOmapMapFileEventHander != null)
            {
                getOmapMapFileEventHander(obj);
            }
        }

        /// <summary>
        /// Copies a map image request and its pixel data into managed objects. If the header or
        /// data pointer is null, or nData is zero or less, nothing is raised.
        /// </summary>
        public unsafe void DecodeMapData(tagOmapGetMap* pMapData, byte* pData, int nData)
        {
            if (pMapData != null && pData != null && nData > 0)
            {
                tagOmapGetMapCli tagOmapGetMapCli = new tagOmapGetMapCli();
                // The header holds two corners as doubles at offsets 0 to 24, a flag byte at 32, a
                // 64-bit maximum pixel value at 40, the level at 48, and the width and height at
                // 52 and 56.
                tagOmapGetMapCli.bRealLl = *((byte*)pMapData + 32);
                tagOmapGetMapCli.x_lng1 = *(double*)pMapData;
                tagOmapGetMapCli.y_lat1 = *(double*)((byte*)pMapData + 8);
                tagOmapGetMapCli.x_lng2 = *(double*)((byte*)pMapData + 16);
                tagOmapGetMapCli.y_lat2 = *(double*)((byte*)pMapData + 24);
                tagOmapGetMapCli.height = (uint)(*(int*)((byte*)pMapData + 56));
                tagOmapGetMapCli.width = (uint)(*(int*)((byte*)pMapData + 52));
                tagOmapGetMapCli.iMaxLevel = *(int*)((byte*)pMapData + 48);
                tagOmapGetMapCli.iMaxPixel = *(long*)((byte*)pMapData + 40);
                // Copies all nData bytes into a managed array, so the handler can keep the image
                // after the native buffer is released.
                tagOmapGetMapCli.pData = new byte[nData];
                int num = 0;
                if (0 < nData)
                {
                    do
                    {
                        tagOmapGetMapCli.pData[num] = pData[num];
                        num++;
                    }
                    while (num < nData);
                }
                GetOmapMapDataEventHander getOmapMapDataEventHander = this.m_ehGetOmapMapdata;
                if (getOmapMapDataEventHander != null)
                {
                    getOmapMapDataEventHander(tagOmapGetMapCli);
                }
            }
        }

        /// <summary>
        /// Converts nRes search results spaced 48 bytes apart. Only the id at offset 0 and the type
        /// at offset 4 are kept from each record.
        /// </summary>
        public unsafe void DecodeObjSrhRes(tagOApiObjectSrhRes* pSrhRes, int nRes)
        {
            tagOApiObjectSrhResCli[] array = null;
            // A null pointer or a zero count leaves the array null, and the handler is still
            // raised with null. A negative count throws OverflowException at allocation.
            if (pSrhRes != null && nRes != 0)
            {
                int num = 0;
                array = new tagOApiObjectSrhResCli[nRes];
                if (0 < nRes)
                {
                    byte* ptr = (byte*)pSrhRes;
                    do
                    {
                        array[num] = new tagOApiObjectSrhResCli();
                        array[num].idObj = (uint)(*(int*)ptr);
                        array[num].iObjType = *(int*)(ptr + 4);
                        num++;
                        // Result k starts at pSrhRes + 48*k, so for k = 2 the id is read at
                        // pSrhRes + 96.
                        ptr += 48;
                    }
                    while (num < nRes);
                }
            }
            GetObjSrhResEventHander getObjSrhResEventHander = this.m_ehGetObjSrhRes;
            if (getObjSrhResEventHander != null)
            {
                getObjSrhResEventHander(array);
            }
        }
    }

}
