/*
 * Keeps a custom set of fields on map features and moves data between those features and the
 * OmapCLI sign, track and shape records. For a new feature class it builds the field schema, or it
 * adds missing fields to the feature layers already in the map. The static field tables
 * OCommonField, OSignField, OTrackField and OShapeField drive both paths, and the read and write
 * methods address them by index. Typed getters return a caller default when a value is absent or
 * has another type. Comment text goes either to O_Comment or to the O_Blob field, and JSON values
 * whose keys match table fields are copied into those fields first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Plugin;
using ESRI.ArcGIS.Geodatabase;
using VelveNix;
using VelveNix.Comm;
using ESRI.ArcGIS.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using VelveNix.Properties;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesRaster;

namespace VelveNix.Utils
{
    partial class FieldUtil
    {

        private static void AddFieldBlob(ILayer pFieldsEdit)
        {
            GetFieldIndex(pFieldsEdit, "O_Blob", true);
        }

        /// <summary>
        /// Removes every entry whose value is one of the two placeholder strings that
        /// SetFeatureFieldBlob puts in place of values it copied into table fields. The keys are
        /// collected first and removed in a second loop, because removing from a JObject while
        /// enumerating it would invalidate the enumerator.
        /// </summary>
        private static void ClearUndefineValue(ref JObject jo)
        {
            List<string> listRemove = new List<string>();

            foreach (var subnode in jo)
            {
                if (subnode.Value + "" == "_ExistInTable" || subnode.Value + "" == "_bool_ExistInTable")
                {
                    listRemove.Add(subnode.Key);
                }
            }

            foreach (var sKey in listRemove)
            {
                jo.Remove(sKey);
            }
        }

        /// <summary>
        /// Writes comment text either to the O_Comment field or, as encoded bytes, to the O_Blob
        /// field. When the text carries one of the marker strings, the JSON object inside it is
        /// first scanned, and each key that names a field on the feature has its value copied into
        /// that field. A null or empty comment resets O_Blob to an empty stream and changes nothing
        /// else. Any exception in the main path is logged rather than thrown, so the fields written
        /// before the failure keep their new values.
        /// </summary>
        public static void SetFeatureFieldBlob(IFeature pFeature, string strComment, bool bToComment = true)
        {
            // An empty blob stream is written instead of leaving the old bytes, so clearing the
            // comment also clears any earlier blob content.
            if (strComment == null || strComment == "")
            {
                IMemoryBlobStream2 pMemoryStreak1 = new MemoryBlobStreamClass();
                FieldUtil.SetFieldValue(pFeature, "O_Blob", pMemoryStreak1);
                return;
            }

           
            // Caps the text at iBlobSize - 1 characters. For example, if iBlobSize were 1000, a
            // 1200-character comment would keep its first 999 characters.
            if (strComment.Length > GlobalValue.iBlobSize - 1)
            {
                strComment = strComment.Substring(0, GlobalValue.iBlobSize - 1);
            }
           

            try
            {
                // These substring markers select the paths below: the first marker only forces the
                // blob path, while the other two also trigger the JSON field extraction.
                bool b_shpIn = strComment.Contains("welbebex_ct");
                bool bT_shpIn = strComment.Contains("welbebex_shp");
                bool b_Attribute = strComment.Contains("gis_Attribute");

                // Short plain text goes to O_Comment, which is declared with length 255, so only
                // text of at most 254 characters with no marker takes this path. Passing
                // bToComment = false sends even short text to the blob.
                if (((strComment.Length < 255) && !b_shpIn && !bT_shpIn&& !b_Attribute)&& bToComment)
                {
                    IMemoryBlobStream2 pMemoryStreak = new MemoryBlobStreamClass();
                    FieldUtil.SetFieldValue(pFeature, "O_Blob", pMemoryStreak);
                    FieldUtil.SetFieldValue(pFeature, "O_Blob", pMemoryStreak);
                    // OCommonField[2] is O_Comment, so the index must stay aligned with the
                    // table's order.
                    FieldUtil.SetFieldValue(pFeature, FieldUtil.OCommonField[2].strName, strComment);
                }
                else
                {
                    FieldUtil.GetFieldIndex(pFeature, "O_Blob", true);
                     // The JSON block runs only for the second marker. The attribute block below
                     // runs as well if its marker is present, and it works on the string this
                     // block has already rewritten.
                     if (bT_shpIn )
                    {

                        int idxB = 0;
                        int idxE = 0;
                        // GetStringJsonstr returns the JSON text and sets idxB and idxE. The
                        // splice further down treats idxE as the inclusive index of the last
                        // character of that span.
                        string stlLast = MathUtil.GetStringJsonstr(strComment, ref idxB, ref idxE);
                        bool b_comm_in = stlLast.Contains("O_Comment");
                       
                       
                        // The cast needs the span to be a JSON object. An array or invalid JSON
                        // throws here, the outer catch logs it, and no blob is written.
                        JObject jo = (JObject)JsonConvert.DeserializeObject(stlLast);


                        bool b_replace = false;
                        foreach (var subnode in jo)
                        {
                            string value = subnode.Value + "";

                           
                            // b_comm_in comes from a plain substring test on the JSON text, so it
                            // can be true even when O_Comment appears only inside a value. In that
                            // case the later Remove finds no key and does nothing.
                            if (b_comm_in &&subnode.Key=="O_Comment")
                            {
                                string valueComm = subnode.Value.ToString();
                                b_replace = true;
                                

                            }
                            else if (GetFieldIndex(pFeature, subnode.Key) != -1)
                            {
                                var type = subnode.Value.Type;
                                // The value is passed as a string, so the converting SetFieldValue
                                // overload is chosen and parses it into the field's type. A JSON
                                // true becomes "True", which a small-integer field stores as 1.
                                FieldUtil.SetFieldValue(pFeature, subnode.Key, subnode.Value + "");
                                // The copied value is replaced in the JSON by a placeholder, which
                                // keeps the key but marks that its value now lives in a table
                                // field. The boolean placeholder keeps the original token type
                                // known.
                                if (subnode.Value.Type == JTokenType.Boolean)
                                {
                                    jo[subnode.Key] = "_bool_ExistInTable";
                                }
                                else
                                {
                                    jo[subnode.Key] = "_ExistInTable";
                                }
                                b_replace = true;
                            }
                        }


                        if (b_replace)
                        {
                            // The O_Comment entry is dropped from the stored JSON, not copied to a
                            // field, even though O_Comment is a table field.
                            if (b_comm_in)
                            {
                                jo.Remove("O_Comment");
                            }
                           

                            var fNameNode = JsonConvert.SerializeObject(jo);
                            // Replaces the original span with the re-serialized object. For
                            // example, with "ab{...}cd", idxB = 2 and idxE pointing at the closing
                            // brace, the result is "ab" + newJson + "cd".
                            strComment = strComment.Substring(0, idxB) + fNameNode + strComment.Substring(idxE + 1);
                        }
                        
                        
                    }

                     // Same extraction as the block above, but it locates the JSON through the
                     // four-argument GetStringJsonstr call.
                     if (b_Attribute)
                     {

                         int idxB = 0;
                         int idxE = 0;
                         string stlLast = MathUtil.GetStringJsonstr(strComment, ref idxB, ref idxE, false);
                         bool b_comm_in = stlLast.Contains("O_Comment");


                         JObject jo = (JObject)JsonConvert.DeserializeObject(stlLast);


                         bool b_replace = false;
                         foreach (var subnode in jo)
                         {
                             string value = subnode.Value + "";

                             if (b_comm_in && subnode.Key == "O_Comment")
                             {
                                 string valueComm = subnode.Value.ToString();
                                 b_replace = true;

                             }
                             else if (GetFieldIndex(pFeature, subnode.Key) != -1)
                             {
                                
                                 FieldUtil.SetFieldValue(pFeature, subnode.Key, subnode.Value + "");
                                 if (subnode.Value.Type == JTokenType.Boolean)
                                 {
                                     jo[subnode.Key] = "_bool_ExistInTable";
                                 }
                                 else
                                 {
                                     jo[subnode.Key] = "_ExistInTable";
                                 }
                                 b_replace = true;
                             }
                         }

                         if (b_replace)
                         {
                             if (b_comm_in)
                             {
                                 jo.Remove("O_Comment");
                             }


                             var fNameNode = JsonConvert.SerializeObject(jo);
                             strComment = strComment.Substring(0, idxB) + fNameNode + strComment.Substring(idxE + 1);
                         }
                     }
                   
                    // Encoding.Default is the system ANSI code page, so any reader of O_Blob must
                    // decode with the same code page to get the text back.
                    byte[] strArray = System.Text.Encoding.Default.GetBytes(strComment);
                   
                    
                    IMemoryBlobStream2 pMemoryStreak = new MemoryBlobStreamClass();
                    // ImportFromMemory copies the whole array, starting at its first element and
                    // running for its full length, into the stream that is then stored in O_Blob.
                    pMemoryStreak.ImportFromMemory(ref strArray[0], (uint)strArray.Length);


                    FieldUtil.SetFieldValue(pFeature, "O_Blob", pMemoryStreak);
                }
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("SetFeatureFieldBlob Err:" + ex.ToString(),2);
            }
        }


        /// <summary>
        /// Finds a field by name first and falls back to its alias only when bSearchAlias is true.
        /// A null field collection gives -1, the same result as "not found".
        /// </summary>
        private static int GetFieldIndex(ESRI.ArcGIS.Geodatabase.IFields pFields, string strFieldName, bool bSearchAlias = true)
        {
            if (pFields == null)
            {
                return -1;
            }

           
            int iIndex = pFields.FindField(strFieldName);
            if (iIndex == -1 && bSearchAlias == true)
            {
                iIndex = pFields.FindFieldByAliasName(strFieldName);
            }

            return iIndex;
        }


        /// <summary>
        /// Looks up by field name only, with no alias fallback. AddField(ref IClass) and
        /// CheckOmapIdField use it to test whether a field already exists.
        /// </summary>
        private static int GetFieldIndex(ESRI.ArcGIS.Geodatabase.IClass pFields, string strFieldName)
        {
            if (pFields == null)
            {
                return -1;
            }

            return pFields.FindField(strFieldName);
        }

        /// <summary>
        /// Returns the value only when the boxed runtime type is int or short. Any other type,
        /// including the DBNull that ArcObjects returns for null fields or a double holding 3.0,
        /// gives iDefValue.
        /// </summary>
        public static int GetFieldValueInt(IFeature pFeature, string strFieldName,int iDefValue = 0, bool bSearchAlias=true)
        {
            int iFieldIndex = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (iFieldIndex != -1)
            {
                var value = pFeature.get_Value(iFieldIndex);
                var type = value.GetType();
                if (value.GetType() == typeof(int) || value.GetType() == typeof(short))
                {
                    return Convert.ToInt32(value);
                }
            }
            return iDefValue;
        }

        /// <summary>
        /// Only a boxed DateTime is converted, through MathUtil.GetUlongTime. A null date or any
        /// other type gives iDefValue, which is 0 by default.
        /// </summary>
        public static ulong GetFieldValueDateTime(IFeature pFeature, string strFieldName, ulong iDefValue = 0, bool bSearchAlias = true)
        {
            int iFieldIndex = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (iFieldIndex != -1)
            {
                var value = pFeature.get_Value(iFieldIndex);
                var type = value.GetType();
                if (value.GetType() == typeof(DateTime))
                {
                    return MathUtil.GetUlongTime(Convert.ToDateTime(value));
                }
            }
            return iDefValue;
        }


        /// <summary>
        /// Needs an exact boxed long. An int-typed field does not match, so it returns lDefValue.
        /// </summary>
        public static long GetFieldValueLong(IFeature pFeature, string strFieldName, long lDefValue = 0, bool bSearchAlias = true)
        {
            int iFieldIndex = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (iFieldIndex != -1)
            {
                var value = pFeature.get_Value(iFieldIndex);
                var type = value.GetType();
                if (value.GetType() == typeof(long))
                {
                    return Convert.ToInt64(value);
                }
            }
            return lDefValue;
        }

        /// <summary>
        /// Only an actual string value is returned. Numbers are not turned into text, so a numeric
        /// field gives strDefValue.
        /// </summary>
        public static string GetFieldValueString(IFeature pFeature, string strFieldName, string strDefValue = "", bool bSearchAlias = true)
        {
            int iFieldIndex = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (iFieldIndex != -1)
            {
                var value = pFeature.get_Value(iFieldIndex);
                var type = value.GetType();
                
                if (value.GetType() == typeof(string))
                {
                    return Convert.ToString(value);
                }
            }
            return strDefValue;
        }


        /// <summary>
        /// Needs an exact boxed float. A double-typed field returns fDefValue.
        /// </summary>
        public static float GetFieldValueSingle(IFeature pFeature, string strFieldName, float fDefValue = 0, bool bSearchAlias = true)
        {
            int iFieldIndex = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (iFieldIndex != -1)
            {
                var value = pFeature.get_Value(iFieldIndex);
                var type = value.GetType();
                if (value.GetType() == typeof(float))
                {
                    return Convert.ToSingle(value);
                }
            }
            return fDefValue;
        }

        /// <summary>
        /// Needs an exact boxed double. The Omap readers use it for O_Id, which is declared as a
        /// double field.
        /// </summary>
        public static double GetFieldValueDouble(IFeature pFeature, string strFieldName, double dDefValue = 0, bool bSearchAlias = true)
        {
            int iFieldIndex = GetFieldIndex(pFeature.Fields, strFieldName, bSearchAlias);
            if (iFieldIndex != -1)
            {
                var value = pFeature.get_Value(iFieldIndex);
                var type = value.GetType();
                if (value.GetType() == typeof(double))
                {
                    return Convert.ToDouble(value);
                }
            }
            return dDefValue;
        }

        /// <summary>
        /// A null feature gives -1 instead of throwing. Otherwise the lookup uses the feature's own
        /// field collection.
        /// </summary>
        public static int GetFieldIndex(IFeature pFeature, string strFieldName, bool bSearchAlias = true)
        {
            if (pFeature == null)
            {
                return -1;
            }

            return GetFieldIndex(pFeature.Fields, strFieldName,bSearchAlias);
        }

        /// <summary>
        /// Only feature layers have a field list to search. Other layer types, and null, give -1.
        /// </summary>
        public static int GetFieldIndex(ILayer layer, string strFieldName, bool bSearchAlias = true)
        {
            if (layer == null)
            {
                return -1;
            }
            IFeatureLayer pLayer = layer as IFeatureLayer;
            if (pLayer == null)
            {
                return -1;
            }

            return GetFieldIndex(pLayer.FeatureClass.Fields, strFieldName, bSearchAlias);
        }


        /// <summary>
        /// Returns null when no field or alias matches. Otherwise it returns the raw stored value,
        /// which can be DBNull.
        /// </summary>
        public static object GetFieldValue(IFeature pFeature, string strFieldName)
        {
            int iIndex = GetFieldIndex(pFeature, strFieldName);
            if (iIndex == -1)
            {
                return null;
            }

            return pFeature.get_Value(iIndex);
        }

        /// <summary>
        /// Parses the text into the field's type before storing it. Finding the field uses the name
        /// only, never the alias. Field types without a case here, such as blob, geometry or OID,
        /// are left unchanged. A parse failure throws out of this method, because only set_Value is
        /// inside the try.
        /// </summary>
        public static void SetFieldValue(IFeature pFeature,string strFieldName, string strValue)
        {
            int iIndex = pFeature.Fields.FindField(strFieldName);
            if (iIndex == -1)
            {
                return;
            }
            IField field = pFeature.Fields.get_Field(iIndex);
            
            object value = new object();
            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeString:
                    value = strValue;
                    break;
                // Date text must be a number that fits in a uint, which MathUtil.GetDateTime turns
                // into a DateTime.
                case esriFieldType.esriFieldTypeDate:
                    {
                        value = (DateTime)MathUtil.GetDateTime(Convert.ToUInt32(strValue));
                        break;
                    }
                case esriFieldType.esriFieldTypeDouble:
                    value = Convert.ToDouble(strValue);
                    break;
                case esriFieldType.esriFieldTypeInteger:
                    value = Convert.ToInt32(strValue);
                    break;
                case esriFieldType.esriFieldTypeSmallInteger:
                    bool bValue;
                    // Small-integer fields accept either a boolean word or a number. For example,
                    // "True" or "true" stores 1, "False" stores 0, and "12" stores 12.
                    value = bool.TryParse(strValue, out bValue) ? Convert.ToInt16(bValue) : Convert.ToInt16(strValue);
                    break;
                case esriFieldType.esriFieldTypeSingle:
                    value = Convert.ToSingle(strValue);
                    break;
                // Unhandled field types return without writing anything.
                default:
                    return;
            }

            if (iIndex != -1)
            {
                // Errors from set_Value are swallowed, so a rejected value leaves the field
                // unchanged with no log entry.
                try
                {
                    pFeature.set_Value(iIndex, value);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Stores the value without converting it, and skips system-managed fields by a
        /// case-insensitive name check, so "OBJECTID" and "Shape" are both ignored. Arguments whose
        /// static type is not string bind to this overload, which is how the UpdateFeatureField
        /// methods write numeric and boolean members.
        /// </summary>
        public static void SetFieldValue(IFeature pFeature, string strFieldName, object value)
        {
            string strName = strFieldName.ToLower();
            if (strName == "oid" || strName == "objectid" || strName =="shape_length" || strName =="shape_area"||strName=="shape"||strName=="fid")
            {
                return;
            }
           
            int iIndex = pFeature.Fields.FindField(strFieldName);

            if (iIndex != -1)
            {
                pFeature.set_Value(iIndex, value);
            }
        }


        /// <summary>
        /// Builds an unattached field definition whose alias equals its name. For an OID field it
        /// also clears Editable, since the geodatabase assigns those values.
        /// </summary>
        private static IField CreateField(string strFieldName, esriFieldType valueType,int len = 0)
        {
            FieldClass pFieldClass = new FieldClass();
            IFieldEdit pFieldsEdit = pFieldClass as IFieldEdit;
            pFieldsEdit.AliasName = strFieldName;
            pFieldsEdit.Name = strFieldName;
            pFieldsEdit.Length = len;
            pFieldsEdit.Type = valueType;
           
            if (valueType == esriFieldType.esriFieldTypeOID)
            {
                pFieldsEdit.Editable= false;
            }

            return pFieldClass;
        }

        /// <summary>
        /// Adds the field to the layer's feature class unless a field with that name or alias
        /// already exists.
        /// </summary>
        public static void AddFeild(IFeatureLayer layer, string strFieldName, esriFieldType valueType, int len)
        {
            int  iIndex = GetFieldIndex(layer as ILayer, strFieldName);

            if (iIndex != -1)
            {
                return;
            }


            layer.FeatureClass.AddField(CreateField(strFieldName, valueType, len));
        }
        /// <summary>
        /// Appends to the in-memory field collection with no check for an existing field of the
        /// same name.
        /// </summary>
        public static void AddFeild(ref ESRI.ArcGIS.Geodatabase.IFields pFields, string strFieldName, esriFieldType valueType, int len)
        {
            IFieldsEdit pFieldsEdit = pFields as IFieldsEdit;
            pFieldsEdit.AddField(CreateField(strFieldName, valueType, len));
        }


     
        /// <summary>
        /// Maps the object type code to a geometry type: 7 gives point, 8 or 11 give polyline, 13
        /// gives polygon, and any other code gives esriGeometryNull. The schema builder treats
        /// esriGeometryNull as unsupported.
        /// </summary>
        private static esriGeometryType GetGeoTypeFromOmapObj(int iObjType)
        {
            if (iObjType == 7)
            {
                return esriGeometryType.esriGeometryPoint;
            }
            else if (iObjType == 8 || iObjType == 11)
            {
                return esriGeometryType.esriGeometryPolyline;
            }
            else if (iObjType == 13)
            {
                return esriGeometryType.esriGeometryPolygon;
            }

            return esriGeometryType.esriGeometryNull;
        }

        
        /// <summary>
        /// Adds one table field to an existing class unless a field with that name already exists.
        /// A failed AddField is logged at level 2 and not rethrown, so initialisation goes on with
        /// the remaining fields.
        /// </summary>
        public static void AddField(ref IClass pFieldsEdit,  OmapFilds oField)
        {
            int iIndex = GetFieldIndex(pFieldsEdit , oField.strName);

            if (iIndex != -1)
            {
                return;
            }

            try
            {
                pFieldsEdit.AddField(CreateField(oField.strName, oField.eType, oField.FieldLen));
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("AddField(IClass) Err:" + ex.ToString(),2);
            }
          
        }




        /// <summary>
        /// Adds the OBJECTID field as a non-editable OID unless it is already present.
        /// </summary>
        public static void CreateObjectIdField(ref IFieldsEdit pFieldsEdit)
        {
           
            int iIndex = GetFieldIndex(pFieldsEdit, "OBJECTID");

            if (iIndex != -1)
            {
                return;
            }

            pFieldsEdit.AddField(CreateField("OBJECTID", esriFieldType.esriFieldTypeOID,0));
        }


        /// <summary>
        /// Same rule as the IClass overload, but for a field collection that is still being built.
        /// Duplicates are skipped and failures are logged.
        /// </summary>
        public static void AddField(ref IFieldsEdit pFieldsEdit, OmapFilds oField)
        {
            int iIndex = GetFieldIndex(pFieldsEdit , oField.strName);

            if (iIndex != -1)
            {
                return;
            }
            
            try
            {
                pFieldsEdit.AddField(CreateField(oField.strName, oField.eType, oField.FieldLen));
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("AddField(IFieldsEdit) Err:" + ex.ToString(),2);
            }

            GetFieldIndex(pFieldsEdit, oField.strName);
        }

        
        /// <summary>
        /// Picks the object type code from the layer's shape type (polygon 13, polyline 8, point 7)
        /// and adds the matching fields. Other shape types get nothing. The FieldEditControl is
        /// created before any field is added, and BacktoLastEdit is called after all of them.
        /// </summary>
        private static void InitLayerOmapFields(IFeatureLayer layer)
        {
            FieldEditControl eFieldCtrl = new FieldEditControl(layer, false);
            if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
            {
                InitOmapFields(layer, 13);
            }
            else if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
            {
                InitOmapFields(layer, 8);
            }
            else if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
            {
                InitOmapFields(layer, 7);
            }

            eFieldCtrl.BacktoLastEdit();
          
        }


        /// <summary>
        /// Walks a group layer. Feature layers are initialised, nested group layers are handled by
        /// a recursive call, and feature layers with no feature class are skipped.
        /// </summary>
        private static void InitGroupLayerOmapFields(IGroupLayer pGroupLayer)
        {
            ICompositeLayer pCompositeLayer = pGroupLayer as ICompositeLayer;

            for (int iLayerIdx = 0; iLayerIdx < pCompositeLayer.Count; iLayerIdx++)
            {
                if (pCompositeLayer.get_Layer(iLayerIdx) is IFeatureLayer)
                {
                    IFeatureLayer pLayer = pCompositeLayer.get_Layer(iLayerIdx) as IFeatureLayer;
                    if (pLayer.FeatureClass == null)
                    {
                        continue;
                    }

                    InitLayerOmapFields(pLayer);
                }
                else if (pCompositeLayer.get_Layer(iLayerIdx) is IGroupLayer)
                {
                    InitGroupLayerOmapFields(pCompositeLayer.get_Layer(iLayerIdx) as IGroupLayer);
                }
            }
        }

        /// <summary>
        /// Covers the map's top-level layers and reaches nested layers through
        /// InitGroupLayerOmapFields. Layers that are neither feature nor group layers are ignored.
        /// </summary>
        public static void InitAllLayersOmapFields()
        {
            var mMap = MapUtil.GetIMap();

            for (int iLayerIdx = 0; iLayerIdx < mMap.LayerCount; iLayerIdx++)
            {
                if (mMap.get_Layer(iLayerIdx) is IFeatureLayer)
                {
                    IFeatureLayer pLayer = mMap.get_Layer(iLayerIdx) as IFeatureLayer;
                    if (pLayer.FeatureClass == null)
                    {
                        continue;
                    }
                    
                    InitLayerOmapFields(pLayer);
                }
                else if (mMap.get_Layer(iLayerIdx) is IGroupLayer)
                {
                    InitGroupLayerOmapFields(mMap.get_Layer(iLayerIdx) as IGroupLayer);
                }
            }
        }


        
        /// <summary>
        /// Adds only the O_Id field, OCommonField[0], when it is missing, between the
        /// FieldEditControl creation and BacktoLastEdit.
        /// </summary>
        public static void CheckOmapIdField(IFeatureLayer layer)
        {
            IClass pClass = layer.FeatureClass;

            int iIndex = GetFieldIndex(pClass, OCommonField[0].strName);
            if (iIndex != -1)
            {
                return;
            }

            try
            {
                FieldEditControl eFieldCtrl = new FieldEditControl(layer, false);
                
                pClass.AddField(CreateField(OCommonField[0].strName, OCommonField[0].eType, OCommonField[0].FieldLen));
                eFieldCtrl.BacktoLastEdit();
               
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("AddField(IClass) Err:" + ex.ToString(), 2);
            }
        }

        /// <summary>
        /// Adds any missing fields to an existing layer: first the common fields, then O_Blob when
        /// allowed, then the set for the object type. Type 7 adds the sign fields, 8 the track
        /// fields and 13 the shape fields. Any other code, 11 included, gets only the common fields
        /// and the blob.
        /// </summary>
        public static void InitOmapFields(IFeatureLayer layer,int iObjType, ISpatialReference pSpatialReference = null)
        {
            IClass pClass = layer.FeatureClass;

            foreach (OmapFilds oField in OCommonField)
            {
                AddField(ref pClass, oField);
            }

            // O_Blob is not added when the data source type is one of the two exact shapefile
            // labels. Any other type that still mentions Shapefile is logged at level 1 and does
            // get the blob field.
            if (layer.DataSourceType != "Shapefile 要素类" && layer.DataSourceType != "Shapefile Feature Class")
            {
                string strFileType = layer.DataSourceType;
                if (strFileType.Contains("Shapefile"))
                {
                    MapUtil.LogMessage(strFileType, 1);
                }
                AddField(ref pClass, new OmapFilds() { FieldLen = GlobalValue.iBlobSize, strName = "O_Blob", eType = esriFieldType.esriFieldTypeBlob });
            }

            
            if (iObjType == 7)
            {
                foreach (OmapFilds oField in OSignField)
                {
                    AddField(ref pClass, oField);
                }
               
            }
            else if (iObjType == 8)
            {
                foreach (OmapFilds oField in OTrackField)
                {
                    AddField(ref pClass, oField);
                }
            }
            else if (iObjType == 13)
            {
                foreach (OmapFilds oField in OShapeField)
                {
                    AddField(ref pClass, oField);
                }
            }
        }


        /// <summary>
        /// Builds a new field collection in this order: OBJECTID, Shape, O_Blob, the common fields,
        /// then the type-specific fields. It returns null for any type code that
        /// GetGeoTypeFromOmapObj does not map, and then no spatial reference is looked up. Type 11
        /// gets a polyline Shape field but no type-specific fields.
        /// </summary>
        public static IFields InitOmapFields( int iObjType, ISpatialReference pSpatialReference = null)
        {
            IFields pFields = new FieldsClass();

            IFieldsEdit pFieldsEdit = pFields as IFieldsEdit;
            CreateObjectIdField(ref pFieldsEdit);
            // Create Geometry field  
            IField pGeoField = new FieldClass();
            IFieldEdit pGeoFieldEdit = pGeoField as IFieldEdit;
            pGeoFieldEdit.Name = "Shape";
            pGeoFieldEdit.Type = esriFieldType.esriFieldTypeGeometry;

            IGeometryDef pGeoDef = new GeometryDefClass();
            IGeometryDefEdit pGeoDefEdit = pGeoDef as IGeometryDefEdit;
            pGeoDefEdit.GeometryType =  GetGeoTypeFromOmapObj(iObjType);
            if (pGeoDefEdit.GeometryType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryNull)
            {
                return null;
            }

            // If no spatial reference is passed, the current map's spatial reference is used, so a
            // map must be open for this default to work.
            if (pSpatialReference == null)
            {
               pSpatialReference = MapUtil.GetIMap().SpatialReference;
            }

            pGeoDefEdit.SpatialReference = pSpatialReference;
            pGeoFieldEdit.GeometryDef = pGeoDef;
            pFieldsEdit.AddField(pGeoField);

            //blob
            AddField(ref pFieldsEdit, new OmapFilds() { FieldLen = GlobalValue.iBlobSize, strName = "O_Blob", eType = esriFieldType.esriFieldTypeBlob });


            foreach (OmapFilds oField in OCommonField)
            {
                AddField(ref pFieldsEdit, oField);
            }

            if (iObjType == 7)
            {
                foreach (OmapFilds oField in OSignField)
                {
                    AddField(ref pFieldsEdit, oField);
                }
            }
            else if (iObjType == 8)
            {
                foreach (OmapFilds oField in OTrackField)
                {
                    AddField(ref pFieldsEdit, oField);
                }
            }
            else if (iObjType == 13)
            {
                foreach (OmapFilds oField in OShapeField)
                {
                    AddField(ref pFieldsEdit, oField);
                }
            }

            GetFieldIndex(pFieldsEdit, "O_Blob", true);
            return pFields;
        }


        public static uint GetFeatureOmapId()
        {
            
            return 0;
        }

        /// <summary>
        /// Copies a sign record onto the feature. The blob and comment are written first, and the
        /// explicit common and sign fields after them. Any JSON key with the same field name that
        /// the blob step copied is then overwritten by the record's own value.
        /// </summary>
        public static void UpdateFeatureField(IFeature pFeature, OmapCLI.tagOApiMapSign pSign)
        {
            IdManager.GetIdManagerInstance(false).UpdateId(pSign.idLayer, (uint)pSign.idGis, pSign.idObj);

            // A zero time is replaced with the current time before O_Time is written, so O_Time
            // always gets a real time.
            if (pSign.iTime == 0)
            {
                pSign.iTime = (uint)MathUtil.GetUlongTime(DateTime.Now);
            }
            
           
            // O_Comment (OCommonField[2]) is skipped below because SetFeatureFieldBlob decides
            // whether the comment goes there or into the blob.
            FieldUtil.SetFeatureFieldBlob(pFeature, pSign.pstrComment);

            SetFieldValue(pFeature, OCommonField[0].strName, pSign.idObj);
            SetFieldValue(pFeature, OCommonField[1].strName, pSign.strName);
            SetFieldValue(pFeature, OCommonField[3].strName, pSign.bRealLl);


            SetFieldValue(pFeature, OSignField[0].strName, pSign.lat);
            SetFieldValue(pFeature, OSignField[1].strName, pSign.lng);
            SetFieldValue(pFeature, OSignField[2].strName, pSign.iAltitude);
            // O_Time is a date field, so the uint time is turned into a DateTime before the object
            // overload stores it unchanged.
            SetFieldValue(pFeature, OSignField[3].strName, MathUtil.GetDateTime(pSign.iTime));
            SetFieldValue(pFeature, OSignField[4].strName, pSign.pic.iSignPic);
            SetFieldValue(pFeature, OSignField[5].strName, pSign.iTxtType);

        }


       

        /// <summary>
        /// Reads back the sign members kept in table fields. O_Id is stored as a double and cast to
        /// uint, and missing or mistyped values fall back to the getters' defaults.
        /// </summary>
        public static void SetOmapFeatureField(IFeature pFeature, ref OmapCLI.tagOApiMapSign pSign)
        {
            pSign.idGis = pFeature.OID;
            pSign.idObj = (uint)FieldUtil.GetFieldValueDouble(pFeature, OCommonField[0].strName);

            pSign.iAltitude = FieldUtil.GetFieldValueInt(pFeature, OSignField[2].strName);
            pSign.iTime = (uint)FieldUtil.GetFieldValueDateTime(pFeature, OSignField[3].strName);
            // O_SignPic defaults to 1 rather than 0 when the field is missing, null or not an
            // integer type.
            pSign.pic.iSignPic = FieldUtil.GetFieldValueInt(pFeature, OSignField[4].strName, 1);
            pSign.iTxtType = (byte)FieldUtil.GetFieldValueInt(pFeature, OSignField[5].strName);

        }

        /// <summary>
        /// Same order as the sign overload: the ID update, then the comment or blob, then the
        /// common fields, then the six track fields in OTrackField's order.
        /// </summary>
        public static void UpdateFeatureField(IFeature pFeature, OmapCLI.tagOApiMapTrack pTrack)
        {
            IdManager.GetIdManagerInstance(false).UpdateId(pTrack.idLayer, (uint)pTrack.idGis, pTrack.idObj);
            
            FieldUtil.SetFeatureFieldBlob(pFeature, pTrack.pstrComment);
            

            SetFieldValue(pFeature, OCommonField[0].strName, pTrack.idObj);
            SetFieldValue(pFeature, OCommonField[1].strName, pTrack.strName);
            SetFieldValue(pFeature, OCommonField[3].strName, pTrack.bRealLl);


            SetFieldValue(pFeature, OTrackField[0].strName, pTrack.iTrackType);
            SetFieldValue(pFeature, OTrackField[1].strName, pTrack.mtd.iShowType);
            SetFieldValue(pFeature, OTrackField[2].strName, pTrack.mtd.iLineType);
            SetFieldValue(pFeature, OTrackField[3].strName, pTrack.mtd.dwLineClr);
            SetFieldValue(pFeature, OTrackField[4].strName, pTrack.mtd.iLineWidth);
            SetFieldValue(pFeature, OTrackField[5].strName, pTrack.mtd.iLineAlpha);


        }

        /// <summary>
        /// Only the two IDs are read back for a track: the feature's OID and O_Id converted from
        /// double to uint.
        /// </summary>
        public static void SetOmapFeatureField(IFeature pFeature, ref OmapCLI.tagOApiMapTrack pTrack)
        {
            pTrack.idGis = pFeature.OID;
            pTrack.idObj = (uint)FieldUtil.GetFieldValueDouble(pFeature, OCommonField[0].strName);

        }

        /// <summary>
        /// Writes the shape record in OShapeField's index order. The field at index i receives the
        /// member passed with OShapeField[i], so the table and these calls have to change together.
        /// </summary>
        public static void UpdateFeatureField(IFeature pFeature, OmapCLI.tagOApiMapShape pShape)
        {
            IdManager.GetIdManagerInstance(false).UpdateId(pShape.idLayer, (uint)pShape.idGis, pShape.idObj);
            FieldUtil.SetFeatureFieldBlob(pFeature, pShape.pstrComment);

            SetFieldValue(pFeature, OCommonField[0].strName, pShape.idObj);
            SetFieldValue(pFeature, OCommonField[1].strName, pShape.strName);
            SetFieldValue(pFeature, OCommonField[3].strName, pShape.bRealLl);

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
        /// <summary>
        /// Only the two IDs are read back for a shape: O_Id converted from double to uint, and the
        /// feature OID.
        /// </summary>
        public static void SetOmapFeatureField(IFeature pFeature, ref OmapCLI.tagOApiMapShape pShape)
        {

            pShape.idObj = (uint)FieldUtil.GetFieldValueDouble(pFeature, OCommonField[0].strName);
            pShape.idGis = pFeature.OID;

        }



        /// <summary>
        /// The common fields every Omap layer gets. Other code uses fixed indices into this table:
        /// 0 is the ID, 1 the name, 2 the comment and 3 the coordinate flag. Reordering the entries
        /// changes which value goes into which field.
        /// </summary>
        public static OmapFilds[] OCommonField =
        {
            new OmapFilds(){strName="O_Id", eType = esriFieldType.esriFieldTypeDouble,FieldLen=0},
            new OmapFilds(){strName="O_Name", eType = esriFieldType.esriFieldTypeString,FieldLen=100},
            new OmapFilds(){strName="O_Comment", eType = esriFieldType.esriFieldTypeString,FieldLen=255},
            new OmapFilds(){strName="O_Coord", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0}
        };

        /// <summary>
        /// Point-only fields, indexed 0 to 5 by the sign read and write methods.
        /// </summary>
        public static OmapFilds[] OSignField =
        {
            new OmapFilds(){strName="O_Lat", eType = esriFieldType.esriFieldTypeDouble,FieldLen=0},
            new OmapFilds(){strName="O_Lng", eType = esriFieldType.esriFieldTypeDouble,FieldLen=0},

            new OmapFilds(){strName="O_Alt", eType = esriFieldType.esriFieldTypeInteger,FieldLen=0},
            new OmapFilds(){strName="O_Time", eType = esriFieldType.esriFieldTypeDate,FieldLen=0}, 
            new OmapFilds(){strName="O_SignPic", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},

            new OmapFilds(){strName="O_TxtType", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
        };

         /// <summary>
         /// Polyline-only fields, indexed 0 to 5 by UpdateFeatureField for tracks. The first three
         /// line style names are the same as in OShapeField.
         /// </summary>
         public static OmapFilds[] OTrackField =
        {
            new OmapFilds(){strName="O_TrackTp", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
            new OmapFilds(){strName="O_ShowTp", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},

            new OmapFilds(){strName="O_LineTp", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
            new OmapFilds(){strName="O_LClr", eType = esriFieldType.esriFieldTypeInteger,FieldLen=0},
            new OmapFilds(){strName="O_LWidth", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
            new OmapFilds(){strName="O_LAlpha", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
        };

        /// <summary>
        /// Polygon-only fields, indexed 0 to 12 by UpdateFeatureField for shapes.
        /// </summary>
        public static OmapFilds[] OShapeField =
        {
	        new OmapFilds(){strName="O_LClr", eType = esriFieldType.esriFieldTypeInteger,FieldLen=0},
            new OmapFilds(){strName="O_LWidth", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
            new OmapFilds(){strName="O_LAlpha", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
            new OmapFilds(){strName="O_AClr", eType = esriFieldType.esriFieldTypeInteger,FieldLen=0},
            new OmapFilds(){strName="O_AAlpha", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},
            new OmapFilds(){strName="O_FillTp", eType = esriFieldType.esriFieldTypeSmallInteger,FieldLen=0},

            new OmapFilds(){strName="O_FSubTp", eType = esriFieldType.esriFieldTypeInteger,FieldLen=0},
            new OmapFilds(){strName="O_FillPat", eType = esriFieldType.esriFieldTypeInteger,FieldLen=0},
            new OmapFilds(){strName="O_FillClr", eType = esriFieldType.esriFieldTypeInteger,FieldLen=0},
            new OmapFilds(){strName="O_FillRota", eType = esriFieldType.esriFieldTypeSingle,FieldLen=0},
            new OmapFilds(){strName="O_FillSca", eType = esriFieldType.esriFieldTypeSingle,FieldLen=0},
            new OmapFilds(){strName="O_FillOffX", eType = esriFieldType.esriFieldTypeSingle,FieldLen=0},
            new OmapFilds(){strName="O_FillOffY", eType = esriFieldType.esriFieldTypeSingle,FieldLen=0},
        };


        /// <summary>
        /// Joins the values of the selected fields, each followed by a space, and cuts the result
        /// to 99 characters. For example, the selected values "Road" and 12 give "Road 12 ". A null
        /// feature, or a null or empty list, gives an empty string.
        /// </summary>
        public static string GetFeatureName(IFeature feature, List<NodeField> listField)
        {
            string strComment = "";

           
            if (feature == null || listField == null || listField.Count == 0)
            {
                return "";
            }

            foreach (NodeField subField in listField)
            {
                if (subField.bSelect == false)
                {
                    continue;
                }
                // Every selected field must exist on the feature, because GetFieldValue returns
                // null for an unknown name and GetType is then called on it.
                object comment = FieldUtil.GetFieldValue(feature, subField.strField);
                var type = comment.GetType();
                string strValue = Convert.ToString(comment);

                strComment = strComment + strValue + " ";
            }

            // The cap keeps the name within O_Name's declared length of 100.
            if (strComment.Length > 99)
            {
                strComment = strComment.Substring(0, 99);
            }


            return strComment;
        }

        /// <summary>
        /// Builds a comment with one line per selected field, each written as the value followed by
        /// ";" and a newline. A null field list is replaced by a list that names every field of the
        /// feature.
        /// </summary>
        public static string GetFeatureComment(IFeature feature,List<NodeField> listField)
        {
            if (listField == null)
            {
                 // The default list uses each field's name as it appears in the feature's Fields.
                 listField = new List<NodeField>();

                 for (int iIdxField = 0; iIdxField < feature.Fields.FieldCount; iIdxField++)
                 {
                     IField field = feature.Fields.get_Field(iIdxField);
                     listField.Add(new NodeField(field.Name));
                 }

            }
           

            string strComment = "";

           
            if (feature == null || listField == null || listField.Count == 0)
            {
                return "";
            }

            foreach (NodeField subField in listField)
            {
                if (subField.bSelect == false)
                {
                    continue;
                }
               
                object comment = FieldUtil.GetFieldValue(feature, subField.strField);
                var type = comment.GetType();
                string strValue = Convert.ToString(comment);

                // For example, two selected fields holding "A" and 5 produce "A;\n5;\n".
                strComment = strComment + strValue + ";" +"\n";
            }

            return strComment;
        }

        /// <summary>
        /// Works out the object's name and comment from the feature and stores them in the sign,
        /// track or shape member chosen by the object type code. Codes other than 7, 8 and 13 leave
        /// the object unchanged.
        /// </summary>
        public static void SetOmapObjNameAndComment(OmapCLI.tagOApiObjTree tagObj, IFeature feature, 
            List<NodeField> listNameField, List<NodeField> listCommentField)
        {

            string strName = GetFeatureName(feature, listNameField);
            string strComment = GetCommentFromFeature(feature, listCommentField);

            // The codes match those used in InitOmapFields: 7 is a sign, 8 a track and 13 a shape.
            switch (tagObj.iObjType)
            {
                case 7:
                    tagObj.pSign.strName = strName;
                    tagObj.pSign.pstrComment = strComment;
                    break;
                case 8:
                    tagObj.pTrack.strName = strName;
                    tagObj.pTrack.pstrComment = strComment;
                    break;
                case 13:
                    tagObj.pShape.strName = strName;
                    tagObj.pShape.pstrComment = strComment;
                    break;
            }
        }

    }
}
