/*
 * Defines the survey attribute fields for point signs, tracks and shapes. It adds them either to
 * existing feature layers in the open map or to a fresh field set for a new feature class, and
 * moves values between features and the CLI structs. The UpdateFeatureField writers register IDs,
 * pass the comment through SetFeatureFieldBlob, then set each fixed field through SetFieldValue.
 * The SetOmapFeatureField readers pull values back with the typed GetFieldValueXxx helpers, which
 * fall back to a default whenever a field is absent or holds another runtime type. The field
 * arrays are read by position, so their order ties each struct member to its column.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OmapCLI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace VelveNix.Utils
{
    partial class FieldUtil
    {
        //野外测图公共属性
        public static OmapFilds[] OCommonField = new OmapFilds[]
        {
            new OmapFilds("O_Id",esriFieldType.esriFieldTypeDouble),
            new OmapFilds("O_Name",esriFieldType.esriFieldTypeString,100),
            new OmapFilds("O_Comment",esriFieldType.esriFieldTypeString,255),
            new OmapFilds("O_Coord",esriFieldType.esriFieldTypeSmallInteger),
        };

        //符号属性
        public static OmapFilds[] OSignField = new OmapFilds[]
        {
            new OmapFilds("O_Lat",esriFieldType.esriFieldTypeDouble),
            new OmapFilds("O_Lng",esriFieldType.esriFieldTypeDouble),
            new OmapFilds("O_Alt",esriFieldType.esriFieldTypeInteger),
            new OmapFilds("O_Time",esriFieldType.esriFieldTypeDate),
            new OmapFilds("O_SignPic",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_TxtType",esriFieldType.esriFieldTypeSmallInteger),
        };

        //轨迹属性
        public static OmapFilds[] OTrackField = new OmapFilds[]
        {
            new OmapFilds("O_TrackTp",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_ShowTp",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_LineTp",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_LClr",esriFieldType.esriFieldTypeInteger),
            new OmapFilds("O_LWidth",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_LAlpha",esriFieldType.esriFieldTypeSmallInteger),
        };

        //图形属性
        public static OmapFilds[] OShapeField = new OmapFilds[]
        {
            new OmapFilds("O_LClr",esriFieldType.esriFieldTypeInteger),
            new OmapFilds("O_LWidth",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_LAlpha",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_AClr",esriFieldType.esriFieldTypeInteger),
             new OmapFilds("O_AAlpha",esriFieldType.esriFieldTypeSmallInteger),

            new OmapFilds("O_FillTp",esriFieldType.esriFieldTypeSmallInteger),
            new OmapFilds("O_FSubTp",esriFieldType.esriFieldTypeInteger),
            new OmapFilds("O_FillPat",esriFieldType.esriFieldTypeInteger),
            new OmapFilds("O_FillClr",esriFieldType.esriFieldTypeInteger),
            new OmapFilds("O_FillRota",esriFieldType.esriFieldTypeSingle),
            new OmapFilds("O_FillSca",esriFieldType.esriFieldTypeSingle),
            new OmapFilds("O_FillOffX",esriFieldType.esriFieldTypeSingle),
            new OmapFilds("O_FillOffY",esriFieldType.esriFieldTypeSingle),
        };

        //图层添加属性
        private static void AddFieldBlob(ILayer pFieldsEdit)
        {
            if (GetFieldIndex(pFieldsEdit, "O_Blob") != -1)
            {
                return;
            }
        }

        //清除之前存在数据库中的属性的标识
        private static void ClearUndefineValue(ref JObject jo)
        {
            // Keys are collected first and removed in a second loop, because removing properties
            // from a JObject while enumerating it would make the enumerator throw.
            var ll = new List<string>();

            foreach (var jsonTemp in jo)
            {
                // These are the two marker strings that SetFeatureFieldBlob puts in place of
                // values it has already copied into table columns. The '_bool_' form marks a value
                // that was a JSON boolean, and any key holding either marker is dropped here.
                if (jsonTemp.Value.ToString() == "_ExistInTable" || jsonTemp.Value.ToString() == "_bool_ExistInTable")
                {
                    ll.Add(jsonTemp.Key);
                }
            }
            foreach (var sTemp in ll)
            {
                jo.Remove(sTemp);
            }
        }

        //设置野外测图保存注记的Blob，如果称过32767，能直接放到blob中，只有没有属性的字段和自定义属性可以放到blob中
        public static void SetFeatureFieldBlob(IFeature pFeature, string strComment, bool bToComment = true)
        {
            string strSetComment = strComment;
            // A null or empty comment only writes a new empty memory blob stream into O_Blob and
            // returns; O_Comment keeps its old value. If the feature has no O_Blob column, nothing
            // is written at all.
            if (strSetComment == null || strSetComment == "")
            {
                var pBlob = new MemoryBlobStreamClass();
                SetFieldValue(pFeature, "O_Blob", pBlob);
                return;
            }
            // The cut is counted in characters, not bytes. The blob is later filled with
            // Encoding.Default bytes, which for some characters take more than one byte each.
            if (strSetComment.Length > GlobalValue.iBlobSize - 1)
            {
                strSetComment = strSetComment.Substring(0, GlobalValue.iBlobSize - 1);
            }

            //是否保存到注记中的标志,welbebex_ct代表是航迹注记、welbebex_shp代表图形、gis_attri代表自定注记
            var bWelbebexCt = strSetComment.Contains("welbebex_ct");
            // Each marker is a case-sensitive substring test on the whole comment. Any one of the
            // three sends even a short comment down the blob path, but only the shape and
            // custom-attribute markers trigger the JSON rewriting below.
            var bWelbebexShp = strSetComment.Contains("welbebex_shp");
            var bGisAttribute = strSetComment.Contains("gis_Attribute");

            try
            {
                //如果小于255，肯定没有已存在属性，已经超过255，需要判断属性
                int iCommentLen = strSetComment.Length;
                // Example: a 40-character note with no marker and bToComment true resets O_Blob to
                // an empty stream and puts the text in O_Comment, which is declared with length
                // 255. A 300-character note, a note containing any marker, or a call with
                // bToComment false goes to the else branch instead.
                if (iCommentLen < 255 && !bWelbebexCt && !bWelbebexShp && !bGisAttribute && bToComment != false)
                {
                    var pBlob = new MemoryBlobStreamClass();
                    SetFieldValue(pFeature, "O_Blob", pBlob);
                    SetFieldValue(pFeature, "O_Blob", pBlob);
                    // OCommonField[2] is O_Comment. The string overload of SetFieldValue converts
                    // the text to the column's type and drops any error from set_Value.
                    SetFieldValue(pFeature, OCommonField[2].strName, strSetComment);
                }
                else
                {
                    // On this branch O_Comment is never written. A comment with only the welbebex_ct
                    // marker, or a long or bToComment-false comment without the other two markers,
                    // skips both JSON blocks and is stored in O_Blob as it is, apart from the
                    // earlier cut.
                    int iBlobField = GetFieldIndex(pFeature, "O_Blob");

                    //未办法在运行中添加blob数据,替代blob，首先处理下标注、图形、自定义字段，将存在字段写在相应属性
                    //处理下标注
                    if (bWelbebexShp)
                    {
                        // GetStringJsonstr sets iStart and iEnd. The splice below treats them as
                        // the inclusive first and last character positions of the JSON object
                        // inside strSetComment, since it keeps Substring(0, iStart) and
                        // Substring(iEnd + 1).
                        int iStart = 0, iEnd = 0;
                        //取数据
                        string strJson = MathUtil.GetStringJsonstr(strSetComment, ref iStart, ref iEnd, true);
                        //是否有标注屏显标志
                        bool bHaveComment = strJson.Contains("O_Comment");
                        //转换
                        string strJoDe = strJson;
                        // The cast expects the extracted text to be a JSON object. A parse error,
                        // a non-object result or a null result throws. The outer catch handles it,
                        // logs it and returns without writing O_Blob at all.
                        var jo = (JObject)JsonConvert.DeserializeObject(strJoDe);
                        bool bNeedReplace = false;
                        foreach (var jsonTemp in jo)
                        {
                            jsonTemp.Value.ToString();
                            // An O_Comment key is never copied to a column. It only flags the
                            // object for rewriting, and the key is removed from the JSON after the
                            // loop.
                            if (bHaveComment && jsonTemp.Key == "O_Comment")
                            {
                                jsonTemp.Value.ToString();
                                bNeedReplace = true;
                                continue;
                            }
                            // A key that names a column, by name or alias, is written through the
                            // string overload of SetFieldValue. Once written, its JSON value is
                            // swapped for a marker so the blob keeps the key but not the value;
                            // a value the column did not take stays in the blob. Example:
                            // {"Owner":"A","Flag":true} on a layer with an Owner column but no
                            // Flag column becomes {"Owner":"_ExistInTable","Flag":true}.
                            if (GetFieldIndex(pFeature, jsonTemp.Key) != -1)
                            {
                                //修改字段
                                JTokenType iVarType = jsonTemp.Value.Type;
                                if (!SetFieldValue(pFeature, jsonTemp.Key, jsonTemp.Value.ToString()))
                                    continue;
                                // A boolean gets its own marker, so the only type information kept
                                // for a replaced value is whether it was a boolean.
                                if (jsonTemp.Value.Type == JTokenType.Boolean)
                                {
                                    jo[jsonTemp.Key] = "_bool_ExistInTable";
                                }
                                else
                                {
                                    jo[jsonTemp.Key] = "_ExistInTable";
                                }
                                bNeedReplace = true;
                            }
                        }
                        // The comment text is rewritten only when a value was copied out or
                        // O_Comment was present. Otherwise the original JSON text stays exactly as
                        // it was, including its spacing and key order.
                        if (bNeedReplace)
                        {
                            if (bHaveComment)
                            {
                                jo.Remove("O_Comment");
                            }

                            //取出的jons替换原blob的json
                            string strJsons = JsonConvert.SerializeObject(jo);
                            // The reserialized object goes back between the untouched text before
                            // iStart and after iEnd. With iStart 10 and iEnd 40, characters 10
                            // through 40 are replaced and everything around them keeps its place,
                            // even though the new JSON may be shorter or longer.
                            strSetComment = strSetComment.Substring(0, iStart) + strJsons + strSetComment.Substring(iEnd + 1);
                        }
                    }

                    //处理自定义属性
                    if (bGisAttribute)
                    {
                        // This block follows the shape block, with two differences:
                        // GetStringJsonstr receives false as its last argument, and the O_Comment
                        // test below compares each value, not each key, with 'O_Comment'. When
                        // both markers are present, this extraction runs on the text the shape
                        // block has already rewritten.
                        int iStart = 0, iEnd = 0;
                        //取数据
                        string strJson = MathUtil.GetStringJsonstr(strSetComment, ref iStart, ref iEnd, false);
                        //是否有标注屏显标志
                        bool bHaveComment = strJson.Contains("O_Comment");
                        //转换
                        string strJoDe = strJson;
                        var jo = (JObject)JsonConvert.DeserializeObject(strJoDe);
                        bool bNeedReplace = false;
                        foreach (var jsonTemp in jo)
                        {
                            string strValue = jsonTemp.Value + "";
                            if (bHaveComment && strValue == "O_Comment")
                            {
                                jsonTemp.Value.ToString();
                                bNeedReplace = true;
                                continue;
                            }
                            // As in the shape block, only keys whose value a column took are marked.
                            // Every other key keeps its value inside the blob JSON.
                            if (GetFieldIndex(pFeature, jsonTemp.Key) != -1)
                            {
                                //修改字段
                                if (!SetFieldValue(pFeature, jsonTemp.Key, jsonTemp.Value.ToString()))
                                    continue;
                                if (jsonTemp.Value.Type == JTokenType.Boolean)
                                {
                                    jo[jsonTemp.Key] = "_bool_ExistInTable";
                                }
                                else
                                {
                                    jo[jsonTemp.Key] = "_ExistInTable";
                                }
                                bNeedReplace = true;
                            }
                        }
                        if (bNeedReplace)
                        {
                            if (bHaveComment)
                            {
                                jo.Remove("O_Comment");
                            }

                            //取出的jons替换原blob的json
                            string strJsons = JsonConvert.SerializeObject(jo);
                            strSetComment = strSetComment.Substring(0, iStart) + strJsons + strSetComment.Substring(iEnd + 1);
                        }
                    }

                    // The final text is encoded with the system default ANSI code page, so
                    // whatever reads O_Blob back must use the same encoding. ImportFromMemory
                    // takes a reference to the first byte plus the length, which needs a non-empty
                    // array; the empty comment has already returned above.
                    byte[] b2 = System.Text.Encoding.Default.GetBytes(strSetComment);
                    IMemoryBlobStream2 pMemoryBlob = new MemoryBlobStreamClass();
                    pMemoryBlob.ImportFromMemory(ref b2[0], (uint)b2.Length);
                    SetFieldValue(pFeature, "O_Blob", pMemoryBlob);
                }
            }
            catch (System.Exception e)
            {
                // Any exception from the JSON handling or the field writes is logged at level 2
                // and swallowed. The feature may then keep the columns that were already set while
                // O_Blob is left unchanged.
                string strLog = "SetFeatureFieldBlob Err:" + e;
                MapUtil.LogMessage(strLog, 2);
                return;
            }
        }

        #region  获取字段属性，后面都大量用到

        //通过字段名查找字段，为减少函数调用次数，用pFields来获取，调用次数更多用AddFeild.GetFieldValueXXX
        private static int GetFieldIndex(IFields pFields, string strFieldName, bool bSearchAlias = true)
        {
            // The lookup tries the exact field name first, then the alias name unless bSearchAlias
            // is false. A null field set or no match on either returns -1.
            if (pFields == null) { return -1; }
            int index = pFields.FindField(strFieldName);
            if (index == -1)
            {
                if (bSearchAlias)
                {
                    index = pFields.FindFieldByAliasName(strFieldName);
                }
            }
            return index;
        }
        private static int GetFieldIndex(IClass pFields, string strFieldName)
        {
            // This overload looks up by name only, with no alias fallback. The add-field paths
            // that use it therefore still add a survey field to a class where only an alias equals
            // that name.
            if (pFields == null) { return -1; }
            int index = pFields.FindField(strFieldName);
            return index;
        }

        //下面函数是默认值获取失败后设置的值，
        //3种参数，要素类、要素、字段索引，在不同函数中使用，第一次使用是从场景控件中获取所有要素的属性
        //获取int值
        public static int GetFieldValueInt(IFeature pFeature, string strFieldName, int iDefValue = 0, bool bSearchAlias = true)
        {
            // Only a value whose runtime type is exactly int or short is returned. DBNull from a
            // null column, or a double in the field, gives iDefValue. Example: an O_Alt of 120
            // stored in an Integer column returns 120, while a null O_Alt returns 0.
            int index = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (index != -1)
            {
                object strTemp = pFeature.get_Value(index);
                var tt = strTemp.GetType();
                if (strTemp.GetType() == typeof(int) || strTemp.GetType() == typeof(short))
                {
                    return System.Convert.ToInt32(strTemp);
                }
                else
                {
                    return iDefValue;
                }
            }
            return iDefValue;
        }
        //获取Datatime值
        public static ulong GetFieldValueDateTime(IFeature pFeature, string strFieldName, ulong iDefValue = 0, bool bSearchAlias = true)
        {
            // Only a DateTime value is converted to a number, through MathUtil.GetUlongTime.
            // DBNull or any other type returns iDefValue.
            int index = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (index != -1)
            {
                object strTemp = pFeature.get_Value(index);
                var tt = strTemp.GetType();
                if (strTemp.GetType() == typeof(System.DateTime))
                {
                    return MathUtil.GetUlongTime((System.DateTime)strTemp);
                }
                else
                {
                    return iDefValue;
                }
            }
            return iDefValue;
        }
        //获取long值
        public static long GetFieldValueLong(IFeature pFeature, string strFieldName, long lDefValue = 0, bool bSearchAlias = true)
        {
            int index = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (index != -1)
            {
                object strTemp = pFeature.get_Value(index);
                var tt = strTemp.GetType();
                // Only an exact long matches. A value read as int or short returns lDefValue, even
                // though it would fit in a long.
                if (strTemp.GetType() == typeof(long))
                {
                    return System.Convert.ToInt64(strTemp);
                }
                else
                {
                    return lDefValue;
                }
            }
            return lDefValue;
        }
        //获取string值
        public static string GetFieldValueString(IFeature pFeature, string strFieldName, string strDefValue = "", bool bSearchAlias = true)
        {
            int index = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (index != -1)
            {
                object strTemp = pFeature.get_Value(index);
                var tt = strTemp.GetType();
                // A non-string value, including DBNull, returns strDefValue. A number stored in a
                // text column comes back as its stored text.
                if (strTemp.GetType() == typeof(string))
                {
                    return System.Convert.ToString(strTemp);
                }
                else
                {
                    return strDefValue;
                }
            }
            return strDefValue;
        }
        //获取Single值
        public static float GetFieldValueSingle(IFeature pFeature, string strFieldName, float fDefValue = 0.0f, bool bSearchAlias = true)
        {
            int index = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (index != -1)
            {
                object strTemp = pFeature.get_Value(index);
                var tt = strTemp.GetType();
                // Only an exact float matches, which is how Single columns are read. A double
                // value returns fDefValue.
                if (strTemp.GetType() == typeof(float))
                {
                    return System.Convert.ToSingle(strTemp);
                }
                else
                {
                    return fDefValue;
                }
            }
            return fDefValue;
        }
        //获取double值
        public static double GetFieldValueDouble(IFeature pFeature, string strFieldName, double dDefValue = 0.0, bool bSearchAlias = true)
        {
            int index = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (index != -1)
            {
                object strTemp = pFeature.get_Value(index);
                var tt = strTemp.GetType();
                // Only an exact double matches. O_Id and the coordinate fields are declared
                // Double, so the readers below rely on this overload for them.
                if (strTemp.GetType() == typeof(double))
                {
                    return System.Convert.ToDouble(strTemp);
                }
                else
                {
                    return dDefValue;
                }
            }
            return dDefValue;
        }
        /// <summary>
        /// A null feature gives -1 before its Fields property is touched. Otherwise the lookup uses
        /// name and then alias as in the IFields overload.
        /// </summary>
        public static int GetFieldIndex(IFeature pFeature, string strFieldName, bool bSearchAlias = true)
        {
            if (pFeature == null)
            {
                return -1;
            }
            return GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
        }
        public static int GetFieldIndex(ILayer layer, string strFieldName, bool bSearchAlias = true)
        {
            if (layer == null)
            {
                return -1;
            }
            // A layer that is not a feature layer, such as a group layer, gives -1. A feature
            // layer is searched on its feature class's fields with alias fallback.
            var pFeaLayer = layer as IFeatureLayer;
            if (pFeaLayer == null)
            {
                return -1;
            }
            return GetFieldIndex(pFeaLayer.FeatureClass.Fields, strFieldName, bSearchAlias);
        }
        /// <summary>
        /// An unknown name returns null. Otherwise the raw value comes back, and a null column
        /// value arrives as DBNull rather than null.
        /// </summary>
        public static object GetFieldValue(IFeature pFeature, string strFieldName)
        {
            int index = GetFieldIndex(pFeature, strFieldName);
            if (index == -1)
            {
                return null;
            }
            return pFeature.get_Value(index);
        }
        #endregion
        #region 设置字段
        //根据字段类型队捐值转换一遍，转换成功再设置，设置的图层用的要素字段，val要素值
        public static bool SetFieldValue(IFeature pFeature, string strFieldName, string strValue)
        {
            // The lookup uses the name and then the alias, as GetFieldIndex does. Gives whether the
            // value was written; an unknown name gives false without any notice.
            int index = GetFieldIndex(pFeature, strFieldName);
            if (index == -1)
            {
                return false;
            }
            IField field = pFeature.Fields.get_Field(index);
            object val = new object();
            // The text is parsed into the column's type before writing. Types with no case here,
            // such as OID, geometry, blob or GUID, return false without writing. A text that does not
            // parse, such as 'abc' for a Double column, makes Convert throw outside the try below,
            // so the exception reaches the caller.
            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeString:
                    val = strValue;
                    break;
                case esriFieldType.esriFieldTypeDate:
                    {
                        // Date text must be an unsigned 32-bit number, which MathUtil.GetDateTime
                        // turns into a DateTime. Text like '12.5' or '-1' throws from ToUInt32.
                        uint time = System.Convert.ToUInt32(strValue);
                        val = MathUtil.GetDateTime(time);
                        break;
                    }
                case esriFieldType.esriFieldTypeDouble:
                    val = System.Convert.ToDouble(strValue);
                    break;
                case esriFieldType.esriFieldTypeInteger:
                    val = System.Convert.ToInt32(strValue);
                    break;
                case esriFieldType.esriFieldTypeSmallInteger:
                    bool bValue;
                    val = bool.TryParse(strValue, out bValue) ? System.Convert.ToInt16(bValue) : System.Convert.ToInt16(strValue);
                    break;
                case esriFieldType.esriFieldTypeSingle:
                    val = System.Convert.ToSingle(strValue);
                    break;
                default:
                    return false;
            }

            if (index != -1)
            {
                //存在相应属性才设置
                try
                {
                    // Errors from set_Value are caught and discarded; a rejected value leaves
                    // the field as it was and gives false.
                    pFeature.set_Value(index, val);
                }
                catch (System.Exception e)
                {
                    e.ToString();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The value is written as given, with no conversion, so the caller's runtime type must
        /// suit the column.
        /// </summary>
        public static void SetFieldValue(IFeature pFeature, string strFieldName, object value)
        {
            // The lowercase compare lets 'OBJECTID', 'ObjectId' and 'objectid' all match. The
            // object-ID, FID, geometry and shape length and area columns are always skipped.
            string strName = strFieldName.ToLower();
            if (strName == "oid" || strName == "objectid" || strName == "shape_length" || strName == "shape_area" || strName == "shape" || strName == "fid")
            {
                return;
            }
            //OID不能设置，设了后保存会报错
            int index = pFeature.Fields.FindField(strFieldName);
            if (index != -1)
            {
                // Unlike the string overload, an error from set_Value is not caught here and
                // reaches the caller.
                pFeature.set_Value(index, value);
            }

        }

        #endregion


        #region 添加字段

        /// <summary>
        /// The alias is set equal to the name. Length is set for every type, including 0 when no
        /// length is given, and only OID fields are marked non-editable.
        /// </summary>
        private static IField CreateField(string strFieldName, esriFieldType valueType, int len = 0)
        {

            //野外测图导出GDB后，新建工程用的IField对象源，导致新建图层问题，原来声明时候直接new Field，现在使用FieldClass导出正常
            ESRI.ArcGIS.Geodatabase.IField pField = new ESRI.ArcGIS.Geodatabase.FieldClass();
            ESRI.ArcGIS.Geodatabase.IFieldEdit field =  pField as ESRI.ArcGIS.Geodatabase.IFieldEdit;
            field.AliasName_2 = strFieldName;
            field.Name_2 = strFieldName;
            field.Length_2 = len;
            field.Type_2 = valueType;
            if (valueType == ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeOID)
            {
                field.Editable_2 = false;
            }
            return pField;
        }
        public static void AddFeild(IFeatureLayer layer, string strFieldName, esriFieldType valueType, int len)
        {
            // The add is skipped when the name or an alias already exists. Otherwise
            // FeatureClass.AddField changes the schema of the layer's data source directly.
            if (GetFieldIndex(layer, strFieldName) != -1)
            {
                return;
            }
            layer.FeatureClass.AddField(CreateField(strFieldName, valueType, len));
        }


        //使用IFields添加字段类型
        public static void AddFeild(ref IFields pFields, string strFieldName, esriFieldType valueType, int len)
        {
            // There is no duplicate check here, unlike the layer overload, and the ref parameter
            // is never reassigned.
            IFieldsEdit pFieldsEdit = pFields as IFieldsEdit;
            pFieldsEdit.AddField(CreateField(strFieldName, valueType, len));
        }

        #endregion


        //根据野外测图里的类型类型创建图层的集合类型
        private static esriGeometryType GetGeoTypeFromOmapObj(int iObjType)
        {
            // DRAW_PT maps to point, DRAW_LN and DRAW_RECT to polyline, and DRAW_SHAPE to polygon.
            // Any other value gives esriGeometryNull, which the field-set builder below treats as
            // unsupported and answers with null.
            if (iObjType == (int)eDrawStyle.DRAW_PT)
            {
                return esriGeometryType.esriGeometryPoint;
            }
            if (iObjType == (int)eDrawStyle.DRAW_LN || iObjType == (int)eDrawStyle.DRAW_RECT)
            {
                return esriGeometryType.esriGeometryPolyline;
            }
            else if (iObjType == (int)eDrawStyle.DRAW_SHAPE)
            {
                return esriGeometryType.esriGeometryPolygon;
            }
            return esriGeometryType.esriGeometryNull;
        }

        
        #region 对所有图层添加野外测图需要的属性，图层要是点、线、面

        //原来用的pFeatureClass的addfeild，读取自已导出几本图层时会报错，后续发现有一个图层是导出的是没有值的点图层，导出来后提示没有形状
        public static void AddField(ref IClass pFieldsEdit, OmapFilds oField)
        {
            // The duplicate check is by name only, through the IClass overload. An exception from
            // AddField is logged at level 2 and not thrown, so a loop over a field array carries
            // on with the next field.
            int index = GetFieldIndex(pFieldsEdit, oField.strName);
            if (index != -1)
            {
                return;
            }
            try
            {
                //空addfield无报错，保存报错
                pFieldsEdit.AddField(CreateField(oField.strName, oField.eType, oField.FieldLen));
            }
            catch (System.Exception e)
            {
                string strLog = "AddField(IClass) Err:" + e;
                MapUtil.LogMessage(strLog, 2);
            }
        }

        /// <summary>
        /// 创建OBject Id字段在野外工程模版添加要素时使用
        /// </summary>
        public static void CreateObjectIdField(ref IFieldsEdit pFieldsEdit)
        {
            // Creation is skipped when OBJECTID already exists by name or alias. Otherwise the new
            // field has OID type and is marked non-editable by CreateField.
            int index = GetFieldIndex((IFields)pFieldsEdit, "OBJECTID");
            if (index != -1)
            {
                return;
            }

            //创建OBJECTID字段
            pFieldsEdit.AddField(CreateField("OBJECTID", esriFieldType.esriFieldTypeOID, 0));
        }

        //原来用的pFeatureClass的addfeild，读取自已导出几本图层时会报错，后续发现有一个图层是导出的是没有值的点图层，导出来后提示没有形状
        public static void AddField(ref IFieldsEdit pFieldsEdit, OmapFilds oField)
        {
            // This duplicate check includes aliases, unlike the IClass overload above. The same
            // survey array can therefore add different columns to a new field set than to an
            // existing class.
            int index = GetFieldIndex((IFields)pFieldsEdit, oField.strName);
            if (index != -1)
            {
                return;
            }
            try
            {
                //空addfield无报错，保存报错
                pFieldsEdit.AddField(CreateField(oField.strName, oField.eType, oField.FieldLen));
            }
            catch (System.Exception e)
            {
                string strLog = "AddField(IFieldsEdit) Err:" + e;
                MapUtil.LogMessage(strLog, 2);
            }

            index = GetFieldIndex((IFields)pFieldsEdit, oField.strName);

        }

        //根据图层属性初始化属性，放在野外测图打开工程时处理
        private static void InitLayerOmapFields(IFeatureLayer layer)
        {

            // The FieldEditControl is built before any schema change, and BacktoLastEdit is called
            // only after the fields are added. All field additions for this layer happen between
            // those two calls.
            FieldEditControl FEC = new FieldEditControl(layer, false);
            //先根据图层几何类型初始化

            if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
            {
                // Point, polygon and polyline classes get their matching field sets. Other shape
                // types, such as multipoint, get no fields, though the control is still created
                // and BacktoLastEdit still runs.
                InitOmapFields(layer, (int)eDrawStyle.DRAW_PT);
            }
            else if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
            {
                InitOmapFields(layer, (int)eDrawStyle.DRAW_SHAPE);
            }
            else if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
            {
                InitOmapFields(layer, (int)eDrawStyle.DRAW_LN);
            }



            FEC.BacktoLastEdit();
        }

        private static void InitGroupLayerOmapFields(IGroupLayer pGroupLayer)
        {
            // Group layers are walked recursively, so nested groups at any depth are covered.
            // Layers that are neither feature nor group layers are skipped.
            ICompositeLayer pCompLayer = pGroupLayer as ICompositeLayer;
            for (int i = 0; i < pCompLayer.Count; i++)
            {
                if (pCompLayer.get_Layer(i) is IFeatureLayer)
                {
                    InitLayerOmapFields(pCompLayer.get_Layer(i) as IFeatureLayer);
                }
                else if (pCompLayer.get_Layer(i) is IGroupLayer)
                {
                    InitGroupLayerOmapFields(pCompLayer.get_Layer(i) as IGroupLayer);
                }
            }
        }

        /// <summary>
        /// 工程初始化要素属性
        /// </summary>
        public static void InitAllLayersOmapFields()
        {

            // Every top-level layer of the current map is visited, and group layers are handed to
            // the recursive walker.
            IMap pMap = MapUtil.GetIMap();
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                if (pMap.get_Layer(i) is IFeatureLayer)
                {
                    InitLayerOmapFields(pMap.get_Layer(i) as IFeatureLayer);
                }
                else if (pMap.get_Layer(i) is IGroupLayer)
                {
                    InitGroupLayerOmapFields(pMap.get_Layer(i) as IGroupLayer);
                }
            }
        }

        //检查并添加ID属性
        public static void CheckOmapIdField(IFeatureLayer layer)
        {
            // Only O_Id is ensured here, checked by name on the feature class, without the rest of
            // the common fields.
            IClass pFeaClass = layer.FeatureClass;
            int index = GetFieldIndex(pFeaClass, OCommonField[0].strName);
            if (index != -1)
            {
                return;
            }
            try
            {
                FieldEditControl FEC = new FieldEditControl(layer, false);
                //空addfield无报错，保存报错
                pFeaClass.AddField(CreateField(OCommonField[0].strName, OCommonField[0].eType, OCommonField[0].FieldLen));
                FEC.BacktoLastEdit();
            }
            catch (System.Exception e)
            {
                string strLog = "AddField(IClass) Err:" + e;
                MapUtil.LogMessage(strLog, 2);
            }
        }

        //添加符号、轨迹、图形相关野外测图属性
        public static void InitOmapFields(IFeatureLayer layer, int iObjType, ISpatialReference pSpatialReference = null)
        {
            // The common fields go on every layer, then the set that matches iObjType. A value
            // other than point, line or shape adds only the common fields and, where allowed,
            // O_Blob.
            IClass pFeaClass = layer.FeatureClass;
            foreach (OmapFilds oFileds in OCommonField)
            {
                AddField(ref pFeaClass, oFileds);
            }
            // O_Blob is left off only when DataSourceType is exactly the Chinese or English
            // shapefile name. Any other type string containing 'Shapefile' is logged at level 1
            // and still gets O_Blob.
            string strType = layer.DataSourceType;
            if (strType != "Shapefile 要素类" && strType != "Shapefile Feature Class")
            {
                if (strType.Contains("Shapefile"))
                {
                    MapUtil.LogMessage(strType, 1);
                }
                AddField(ref pFeaClass, new OmapFilds() { FieldLen = GlobalValue.iBlobSize, strName = "O_Blob", eType = esriFieldType.esriFieldTypeBlob });
            }


            // Only the three listed types add type-specific fields. DRAW_RECT and every other
            // value fall through with nothing added here.
            switch (iObjType)
            {
                case (int)eDrawStyle.DRAW_PT:
                    {
                        foreach (OmapFilds omap in OSignField)
                        {
                            AddField(ref pFeaClass, omap);
                        }
                        break;
                    }
                case (int)eDrawStyle.DRAW_LN:
                    {
                        foreach (OmapFilds omap in OTrackField)
                        {
                            AddField(ref pFeaClass, omap);
                        }
                        break;
                    }
                case (int)eDrawStyle.DRAW_SHAPE:
                    {
                        foreach (OmapFilds omap in OShapeField)
                        {
                            AddField(ref pFeaClass, omap);
                        }
                        break;
                    }
            }
        }

        //根据cli创建图层依赖字段
        public static IFields InitOmapFields(int iObjType, ISpatialReference pSpatialReference = null)
        {
            // The new field set is built in this order: OBJECTID, Shape, O_Blob, the common
            // fields, then the fields for the type. The result is meant for creating a new feature
            // class.
            IFields pFields = new FieldsClass();
            IFieldsEdit pFieldsEdit = pFields as IFieldsEdit;
            //添加OBJECTID
            CreateObjectIdField(ref pFieldsEdit);

            //添加Shape
            IField pShapeField = new FieldClass();
            IFieldEdit pFieldShapeEdit = pShapeField as IFieldEdit;
            pFieldShapeEdit.Name_2 = "Shape";
            pFieldShapeEdit.Type_2 = esriFieldType.esriFieldTypeGeometry;

            //GeometryDef
            IGeometryDef pGeoDef = new GeometryDefClass();
            IGeometryDefEdit pGeoDefEdit = pGeoDef as IGeometryDefEdit;
            // This check comes after OBJECTID and the shape field object are already made. An
            // unsupported type therefore returns null and drops them.
            esriGeometryType geoType = GetGeoTypeFromOmapObj(iObjType);
            if (geoType == esriGeometryType.esriGeometryNull)
            {
                return null;
            }
            else
            {
                pGeoDefEdit.GeometryType_2 = geoType;
                if (pSpatialReference == null)
                {
                    // Without a given spatial reference, the current map's is used. The geometry
                    // definition fixes both the shape type and the spatial reference of the new
                    // class.
                    pSpatialReference = MapUtil.GetIMap().SpatialReference;
                }
                pGeoDefEdit.SpatialReference_2 = pSpatialReference;
                pFieldShapeEdit.GeometryDef_2 = pGeoDef;
                pFieldsEdit.AddField(pShapeField);

                AddField(ref pFieldsEdit, new OmapFilds() { FieldLen = GlobalValue.iBlobSize, strName = "O_Blob", eType = esriFieldType.esriFieldTypeBlob });
                foreach (OmapFilds oFileds in OCommonField)
                {
                    AddField(ref pFieldsEdit, oFileds);
                }

                // DRAW_RECT gets a polyline Shape field here but matches none of these branches.
                // Its set holds only OBJECTID, Shape, O_Blob and the common fields.
                if (iObjType == (int)eDrawStyle.DRAW_PT)
                {
                    foreach (OmapFilds oFileds in OSignField)
                    {
                        AddField(ref pFieldsEdit, oFileds);
                    }
                }
                else if (iObjType == (int)eDrawStyle.DRAW_LN)
                {
                    foreach (OmapFilds oFileds in OTrackField)
                    {
                        AddField(ref pFieldsEdit, oFileds);
                    }
                }
                else if (iObjType == (int)eDrawStyle.DRAW_SHAPE)
                {
                    foreach (OmapFilds oFileds in OShapeField)
                    {
                        AddField(ref pFieldsEdit, oFileds);
                    }
                }

                int index1 = GetFieldIndex((IFields)pFieldsEdit, "O_Blob");
                return pFields;
            }
        }


        #endregion


        #region 获取要素ID
        public static uint GetFeatureOmapId()
        {
            uint iGisId = 0;
            return iGisId;
        }
        #endregion
        #region 对象、ID及图层ID之间关联
        //更新想内部属性顺序按照数据库中字段相关，如果改了数据库字段，这里需要代码里也要修改
        public static void UpdateFeatureField(IFeature pFeature, OmapCLI.tagOApiMapSign pSign)
        {

            //确保生成了新的表的ID后，才能去完成下一步
            IdManager.GetIdManagerInstance().UpdateId(pSign.idLayer, (uint)pSign.idGis, pSign.idObj);

            // A zero iTime is replaced with the current time before writing, so O_Time is never
            // written from a zero value by this method.
            if (pSign.iTime == 0)
            {
                pSign.iTime = (uint)MathUtil.GetUlongTime(System.DateTime.Now);
            }

            // The comment is written first, and a tagged comment may set other columns from its
            // JSON. The fixed fields written after it overwrite any of those with the same name.
            // For example, an O_Name key in the JSON is replaced by pSign.strName.
            SetFeatureFieldBlob(pFeature, pSign.pstrComment);//这里经常会报错，因为pFeature有时候取不到了
            // These calls use the object overload, so values go in with their struct types.
            // Positions 0, 1 and 3 are O_Id, O_Name and O_Coord; position 2, O_Comment, is left to
            // SetFeatureFieldBlob.
            SetFieldValue(pFeature, OCommonField[0].strName, pSign.idObj);
            SetFieldValue(pFeature, OCommonField[1].strName, pSign.strName);
            SetFieldValue(pFeature, OCommonField[3].strName, pSign.bRealLl);


            // OSignField positions 0 to 5 are O_Lat, O_Lng, O_Alt, O_Time, O_SignPic and
            // O_TxtType. Reordering that array changes which column each struct member lands in.
            SetFieldValue(pFeature, OSignField[0].strName, pSign.lat);
            SetFieldValue(pFeature, OSignField[1].strName, pSign.lng);
            SetFieldValue(pFeature, OSignField[2].strName, pSign.iAltitude);
            // O_Time is written as a DateTime from MathUtil.GetDateTime. The reader converts it
            // back through GetFieldValueDateTime and MathUtil.GetUlongTime.
            SetFieldValue(pFeature, OSignField[3].strName, MathUtil.GetDateTime(pSign.iTime));
            SetFieldValue(pFeature, OSignField[4].strName, pSign.pic.iSignPic);
            SetFieldValue(pFeature, OSignField[5].strName, pSign.iTxtType);

        }

        //从对象属性中获取CLI相关结构体
        public static void SetOmapFeatureField(IFeature pFeature, ref OmapCLI.tagOApiMapSign pSign)
        {
            // Only the IDs, altitude, time, picture and text type are read back; name, comment and
            // coordinates are not. O_Id is read as a double and cast to uint, so a missing or null
            // O_Id yields 0.
            pSign.idGis = pFeature.OID;
            pSign.idObj = (uint)FieldUtil.GetFieldValueDouble(pFeature, OCommonField[0].strName);
            pSign.iAltitude = FieldUtil.GetFieldValueInt(pFeature, OSignField[2].strName);
            pSign.iTime = (uint)FieldUtil.GetFieldValueDateTime(pFeature, OSignField[3].strName);
            // O_SignPic defaults to 1, not 0, when the field is absent or does not hold an int or
            // short.
            pSign.pic.iSignPic = FieldUtil.GetFieldValueInt(pFeature, OSignField[4].strName, 1);
            // The cast to byte keeps only the low eight bits. A stored 300 becomes 44.
            pSign.iTxtType = (byte)FieldUtil.GetFieldValueInt(pFeature, OSignField[5].strName);
        }

        //轨迹
        public static void UpdateFeatureField(IFeature pFeature, OmapCLI.tagOApiMapTrack pTrack)
        {

            // The order matches the sign writer: register IDs, write the comment, then the fixed
            // fields. There is no time fill-in for tracks.
            IdManager.GetIdManagerInstance().UpdateId(pTrack.idLayer, (uint)pTrack.idGis, pTrack.idObj);
            SetFeatureFieldBlob(pFeature, pTrack.pstrComment, true);


            SetFieldValue(pFeature, OCommonField[0].strName, pTrack.idObj);
            SetFieldValue(pFeature, OCommonField[1].strName, pTrack.strName);
            SetFieldValue(pFeature, OCommonField[3].strName, pTrack.bRealLl);


            // OTrackField positions 0 to 5 take the track type and then the mtd show type, line
            // type, color, width and alpha, in array order.
            SetFieldValue(pFeature, OTrackField[0].strName, pTrack.iTrackType);
            SetFieldValue(pFeature, OTrackField[1].strName, pTrack.mtd.iShowType);
            SetFieldValue(pFeature, OTrackField[2].strName, pTrack.mtd.iLineType);
            SetFieldValue(pFeature, OTrackField[3].strName, pTrack.mtd.dwLineClr);
            SetFieldValue(pFeature, OTrackField[4].strName, pTrack.mtd.iLineWidth);
            SetFieldValue(pFeature, OTrackField[5].strName, pTrack.mtd.iLineAlpha);

        }

        public static void SetOmapFeatureField(IFeature pFeature, ref OmapCLI.tagOApiMapTrack pTrack)
        {

            // Only the OID and O_Id are read back for tracks. A missing O_Id gives 0.
            pTrack.idGis = pFeature.OID;
            pTrack.idObj = (uint)FieldUtil.GetFieldValueDouble(pFeature, OCommonField[0].strName);
        }


        //图形
        public static void UpdateFeatureField(IFeature pFeature, OmapCLI.tagOApiMapShape pShape)
        {
            IdManager.GetIdManagerInstance().UpdateId(pShape.idLayer, (uint)pShape.idGis, pShape.idObj);
            SetFeatureFieldBlob(pFeature, pShape.pstrComment, true);


            SetFieldValue(pFeature, OCommonField[0].strName, pShape.idObj);
            SetFieldValue(pFeature, OCommonField[1].strName, pShape.strName);
            SetFieldValue(pFeature, OCommonField[3].strName, pShape.bRealLl);

            // OShapeField positions 0 to 12 follow the array order. O_LClr, O_LWidth and O_LAlpha
            // share names with the track fields, and AddField skips existing names, so a layer
            // holds one column of each whichever set added it first.
            SetFieldValue(pFeature, OShapeField[0].strName, pShape.dwLineClr);
            SetFieldValue(pFeature, OShapeField[1].strName, pShape.iLineWidth);
            SetFieldValue(pFeature, OShapeField[2].strName, pShape.iLineAlpha);
            SetFieldValue(pFeature, OShapeField[3].strName, pShape.dwAreaClr);
            SetFieldValue(pFeature, OShapeField[4].strName, pShape.iAreaAlpha);
            SetFieldValue(pFeature, OShapeField[5].strName, pShape.iFillType);
            SetFieldValue(pFeature, OShapeField[6].strName, pShape.iFillSubType);
            SetFieldValue(pFeature, OShapeField[7].strName, pShape.dwFillPattern);
            SetFieldValue(pFeature, OShapeField[8].strName, pShape.dwFillChgClr);
            SetFieldValue(pFeature, OShapeField[9].strName, pShape.fFillRotate);
            SetFieldValue(pFeature, OShapeField[10].strName, pShape.fFillScale);
            SetFieldValue(pFeature, OShapeField[11].strName, pShape.fFillOffsetX);
            SetFieldValue(pFeature, OShapeField[12].strName, pShape.fFillOffsetY);

        }

        public static void SetOmapFeatureField(IFeature pFeature, ref OmapCLI.tagOApiMapShape pShape)
        {
            // Only O_Id and the OID are read back for shapes, and the style fields are not
            // restored.
            pShape.idObj = (uint)FieldUtil.GetFieldValueDouble(pFeature, OCommonField[0].strName);
            pShape.idGis = pFeature.OID;
        }


        #endregion


        #region 图标名称和注记相关
        /// <summary>
        /// The values of the selected fields are joined with a space after each one, including the
        /// last. The result is then cut to 99 characters. Example: 'Road' and 12 give 'Road 12 '. A
        /// DBNull value converts to an empty string, so it adds only the space.
        /// </summary>
        public static string GetFeatureName(IFeature feature, List<NodeField> listField)
        {
            string strName = "";
            if (feature == null || listField == null || listField.Count == 0)
            {
                return "";
            }
            foreach (NodeField nf in listField)
            {
                if (nf.bSelect == true)
                {
                    object objValue = FieldUtil.GetFieldValue(feature, nf.strField);
                    string strType = objValue?.GetType().ToString();
                    string strValue = System.Convert.ToString(objValue);
                    strName += strValue + " ";
                }
            }

            //截取前99字符
            if (strName.Length > 99)
            {
                strName = strName.Substring(0, 99);
            }

            return strName;
        }
        public static string GetFeatureComment(IFeature feature, List<NodeField> listField)
        {
            // A null list means every field in table order, including the OID and geometry
            // columns. Each selected value is followed by a semicolon and a newline, so 5 and 'x'
            // give '5;\nx;\n'. There is no length cap here, unlike the name.
            if (listField == null)
            {
                listField = new List<NodeField>();
                for (int i = 0; i < feature.Fields.FieldCount; i++)
                {
                    IField ifield = feature.Fields.get_Field(i);
                    listField.Add(new NodeField(ifield.Name, true));
                }
            }


            string strComment = "";
            if (feature == null || listField == null || listField.Count == 0)
            {
                return "";
            }
            foreach (NodeField nf in listField)
            {
                if (nf.bSelect == true)
                {
                    object objValue = FieldUtil.GetFieldValue(feature, nf.strField);
                    string strType = objValue?.GetType().ToString();
                    string strValue = System.Convert.ToString(objValue);
                    strComment += strValue + ";\n";
                }
            }
            return strComment;
        }
        public static void SetOmapObjNameAndComment(OmapCLI.tagOApiObjTree tagObj, IFeature feature, List<NodeField> listNameField, List<NodeField> listCommentField)
        {
            // The name comes from GetFeatureName and the comment from GetFeatureComment. Both are
            // written into whichever sub-object iObjType selects, and an unlisted type leaves
            // tagObj unchanged.
            string strName = GetFeatureName(feature, listNameField);
            string strComment = GetFeatureComment(feature, listCommentField);
            switch (tagObj.iObjType)
            {
                case OApiDef.MAPOBJ_SIGN:
                    {
                        tagObj.pSign.strName = strName;
                        tagObj.pSign.pstrComment = strComment;
                        break;
                    }
                case OApiDef.MAPOBJ_TRACK:
                    {
                        tagObj.pTrack.strName = strName;
                        tagObj.pTrack.pstrComment = strComment;
                        break;
                    }
                case OApiDef.MAPOBJ_SHAPE:
                    {
                        tagObj.pShape.strName = strName;
                        tagObj.pShape.pstrComment = strComment;
                        break;
                    }
            }
        }
        #endregion
    }
}
