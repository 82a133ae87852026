/*
 * Declares managed wrappers for four COM classes: a scatter-plot-matrix data graph, a
 * symbol-settings object, a vertical-axis-settings object, and a data histogram that also reports
 * summary statistics. No member has a managed body. Each is an extern internal call that the
 * runtime forwards to the native object, which `new` creates from the CLSID in the class's Guid
 * attribute. Failed HRESULTs surface as COMException, because no signature uses PreserveSig. The
 * graph hands out its series, general, legend and axis settings as interface objects, so callers
 * change those settings on the returned objects rather than on the graph itself.
 */
namespace ESRI.ArcGIS.CartoUI
{
    /// <summary>
    /// COM-imported graph. ClassInterface 0 (None) generates no class interface, so late-bound
    /// callers reach members through the listed interfaces. TypeLibType 2 is the FCanCreate flag.
    /// ComSourceInterfaces names the outgoing events interface: adding a handler through
    /// IDataGraphTEvents_Event makes the runtime advise a sink on the native object's connection
    /// point. The class also implements IPersistStream, so it can be written to and read from a
    /// stream. Through IWorkspaceEditEvents it can be attached as a listener to a workspace's edit
    /// sessions.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("022964B5-AA6B-4A10-91E9-801AFF8788E6")]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)2)]
    [System.Runtime.InteropServices.ComSourceInterfaces("ESRI.ArcGIS.Carto.IDataGraphTEvents, ESRI.ArcGIS.Carto, Version=10.2.0.0, Culture=neut" +
        "ral, PublicKeyToken=8fc3cc631e44ad86\0\0")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class DataGraphTScatterPlotMatrixClass : ESRI.ArcGIS.CartoUI.DataGraphTScatterPlotMatrix, ESRI.ArcGIS.Carto.IDataGraphBase, ESRI.ArcGIS.CartoUI.IDataGraphTEvents_Event, ESRI.ArcGIS.Carto.IDataGraphT, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.Display.IConnectionPointContainer, ESRI.ArcGIS.Geodatabase.IWorkspaceEditEvents
    {
        
        /// <summary>
        /// Name getter. The string crosses as a COM BSTR, and the runtime frees the native copy
        /// after building the managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Name();
        
        /// <summary>
        /// Name setter. Paired with get_Name above, and repeated as the explicit IDataGraphT.Name
        /// property below. Both routes hand the value to the native object as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Name([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pName);
        
        /// <summary>
        /// bool has no MarshalAs here, so COM interop's default applies and the value crosses as a
        /// two-byte VARIANT_BOOL, not a four-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_UseSelectedSet();
        
        /// <summary>
        /// Same VARIANT_BOOL marshalling as the getter. The In attribute marks the flag as input
        /// only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_UseSelectedSet([System.Runtime.InteropServices.InAttribute()] bool pUseSel);
        
        /// <summary>
        /// Takes and returns nothing. The only way a failure can show is the COMException raised
        /// from a failed HRESULT, so callers that need to react to a failed reload must catch it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reload();
        
        /// <summary>
        /// hDC is a device-context handle carried as a 32-bit int through the OLE_HANDLE alias.
        /// Both tagRECT structs are passed by reference but tagged In, declaring them inputs to the
        /// draw call rather than results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DrawToDC([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hDC, [System.Runtime.InteropServices.InAttribute()] ref ESRI.ArcGIS.esriSystem.tagRECT pOutputRect, [System.Runtime.InteropServices.InAttribute()] ref ESRI.ArcGIS.esriSystem.tagRECT pGraphRect);
        
        /// <summary>
        /// Filename crosses as a BSTR. A null managed string becomes a null BSTR, and what the
        /// native side does with that is not shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Same BSTR marshalling as LoadFromFile. Any failure to write comes back as a COMException
        /// rather than a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Takes only a file name. ExportToFileEx further down takes the same name plus Width and
        /// Height as ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExportToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// No arguments and no result. Like every member here, it runs on the native object, so the
        /// thread and apartment the object lives in apply to the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyToClipboard();
        
        /// <summary>
        /// Explicit IDataGraphT members duplicate the public accessors and methods above. They are
        /// what runs when the object is used through an IDataGraphT reference. They carry the same
        /// marshalling attributes as their public twins, so either route passes identical native
        /// arguments.
        /// </summary>
        extern string ESRI.ArcGIS.Carto.IDataGraphT.Name
        {
            // The return: target puts the BStr marshalling on the getter's result, matching
            // get_Name.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // param: attributes on a property setter apply to its implicit value parameter, which
            // is how In and BStr reach the assigned string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Explicit UseSelectedSet. Like the public pair, it has no MarshalAs, so it also crosses
        /// as VARIANT_BOOL.
        /// </summary>
        extern bool ESRI.ArcGIS.Carto.IDataGraphT.UseSelectedSet
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // param: In applies to the setter's implicit value. The flag goes to the native object
            // only and nothing is written back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Explicit Reload used through IDataGraphT references, equal in signature to the public
        /// Reload above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IDataGraphT.Reload();
        
        /// <summary>
        /// Explicit DrawToDC with the same OLE_HANDLE int and the same In-tagged by-reference
        /// rectangles as the public version.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IDataGraphT.DrawToDC([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hDC, [System.Runtime.InteropServices.InAttribute()] ref ESRI.ArcGIS.esriSystem.tagRECT pOutputRect, [System.Runtime.InteropServices.InAttribute()] ref ESRI.ArcGIS.esriSystem.tagRECT pGraphRect);
        
        /// <summary>
        /// Explicit LoadFromFile. Its marshalling matches the public method: the name goes in as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IDataGraphT.LoadFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Explicit SaveToFile, marshalled like the public method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IDataGraphT.SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Explicit ExportToFile. The sized variant, ExportToFileEx, has no IDataGraphT twin in
        /// this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IDataGraphT.ExportToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Explicit CopyToClipboard, the last of the IDataGraphT duplicates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IDataGraphT.CopyToClipboard();
        
        /// <summary>
        /// Getter of a VARIANT_BOOL flag, set through set_HighlightSelection just below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_HighlightSelection();
        
        /// <summary>
        /// Setter for the highlight flag. b is input only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_HighlightSelection([System.Runtime.InteropServices.InAttribute()] bool b);
        
        /// <summary>
        /// Takes the series type as a BSTR and returns an ISeriesProperties interface pointer. That
        /// same object is what RemoveSeries, set_SeriesOrder and get_SeriesOrder take to identify a
        /// series, so callers keep the returned reference to address the series later.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Carto.ISeriesProperties AddSeries([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string seriesType);
        
        /// <summary>
        /// Identifies the series by the object that AddSeries or get_SeriesProperties returned, not
        /// by an index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSeries([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.ISeriesProperties pSeriesProps);
        
        /// <summary>
        /// Count of series. Together with get_SeriesProperties it lets a caller walk every series
        /// by integer index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_SeriesCount();
        
        /// <summary>
        /// Indexed getter that returns the series object for iSeries. The valid index range is
        /// decided natively, and an out-of-range value would surface as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Carto.ISeriesProperties get_SeriesProperties([System.Runtime.InteropServices.InAttribute()] int iSeries);
        
        /// <summary>
        /// Indexed setter: moves the given series object to position pPos. get_SeriesOrder reads
        /// the position back for the same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_SeriesOrder([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.ISeriesProperties pSeriesProps, [System.Runtime.InteropServices.InAttribute()] int pPos);
        
        /// <summary>
        /// Returns the current position of the series object as an int, the value that
        /// set_SeriesOrder writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_SeriesOrder([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.ISeriesProperties pSeriesProps);
        
        /// <summary>
        /// Read-only accessor: the general settings come back as an interface object, and changes
        /// are made on that object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTGeneralProperties get_GeneralProperties();
        
        /// <summary>
        /// Read-only accessor for the legend settings object, used the same way as the general
        /// settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTLegendProperties get_LegendProperties();
        
        /// <summary>
        /// Axis count. It bounds the idx accepted by get_AxisProperties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_AxisCount();
        
        /// <summary>
        /// Returns an IDataGraphTAxisProperties object for axis idx.
        /// DataGraphTVerticalAxisPropertiesClass below implements that same interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTAxisProperties get_AxisProperties([System.Runtime.InteropServices.InAttribute()] int idx);
        
        /// <summary>
        /// iSeries picks the series and ptX and ptY are integer coordinates. The result comes back
        /// in pOIDs as a VARIANT (UnmanagedType.Struct), which the runtime converts to a managed
        /// object, so callers must cast it to whatever type the native side stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Identify([System.Runtime.InteropServices.InAttribute()] int iSeries, [System.Runtime.InteropServices.InAttribute()] int ptX, [System.Runtime.InteropServices.InAttribute()] int ptY, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pOIDs);
        
        /// <summary>
        /// Takes an ITrackCancel interface that the native side receives as a COM pointer. Callers
        /// may pass an object implementing that interface to follow the update.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Update([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel pCancel);
        
        /// <summary>
        /// Template file name passed as a BSTR, marshalled like the other file methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string file);
        
        /// <summary>
        /// Width and Height are plain 32-bit ints with no range checks on the managed side. Any
        /// limits are enforced natively and reported as COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExportToFileEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [System.Runtime.InteropServices.InAttribute()] int Width, [System.Runtime.InteropServices.InAttribute()] int Height);
        
        /// <summary>
        /// Start of the IPersistStream members. GetClassID writes the CLSID to its out Guid, which
        /// stream persistence uses to know which class to create before calling Load on the saved
        /// data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Reads the object's state from pstm. It must start at the position where the matching
        /// Save began writing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm);
        
        /// <summary>
        /// fClearDirty is a COM BOOL carried as int. Nonzero asks the object to clear its dirty
        /// state after writing, and zero leaves it as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Receives, in the _ULARGE_INTEGER out struct, an upper bound on the bytes Save would
        /// write, so a caller can size a stream before saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Connection-point enumeration: returns an enumerator over every outgoing interface the
        /// object can raise events on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void EnumConnectionPoints([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out ESRI.ArcGIS.Display.IEnumConnectionPoints ppEnum);
        
        /// <summary>
        /// Looks up the connection point for the interface whose IID is passed by reference. A sink
        /// is then advised on the returned point to receive events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindConnectionPoint([System.Runtime.InteropServices.InAttribute()] ref System.Guid riid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out ESRI.ArcGIS.Display.IConnectionPoint ppCP);
        
        /// <summary>
        /// Start of the IWorkspaceEditEvents handlers. A workspace calls these when the graph is
        /// registered as its listener. The flag tells whether the edit session records undo and
        /// redo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnStartEditing([System.Runtime.InteropServices.InAttribute()] bool withUndoRedo);
        
        /// <summary>
        /// saveEdits tells whether the session's edits were kept when editing stopped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnStopEditing([System.Runtime.InteropServices.InAttribute()] bool saveEdits);
        
        /// <summary>
        /// Marks the start of one edit operation. It is normally followed by OnStopEditOperation or
        /// OnAbortEditOperation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnStartEditOperation();
        
        /// <summary>
        /// Called when an edit operation is abandoned instead of stopped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnAbortEditOperation();
        
        /// <summary>
        /// Called when an edit operation completes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnStopEditOperation();
        
        /// <summary>
        /// Undo and redo notifications arrive after operations have completed. These and the other
        /// handlers take no data about which rows changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnUndoEditOperation();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnRedoEditOperation();
    }
    
    /// <summary>
    /// COM-imported symbol settings object. It has ClassInterface 0 like the graph but no
    /// TypeLibType flag and no event source. All its members are get/set pairs forwarded to the
    /// native object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("168D3A1B-0CB0-48A6-A3EE-F75F74D2A3E5")]
    public class DataGraphTSymbolPropertiesClass : ESRI.ArcGIS.CartoUI.DataGraphTSymbolProperties, ESRI.ArcGIS.Carto.IDataGraphTSymbolProperties
    {
        
        /// <summary>
        /// VARIANT_BOOL visibility getter, paired with set_Visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_Visible();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Visible([System.Runtime.InteropServices.InAttribute()] bool b);
        
        /// <summary>
        /// Width as a 32-bit int. The units and accepted range are decided natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_Width();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Width([System.Runtime.InteropServices.InAttribute()] int pWidth);
        
        /// <summary>
        /// Height as a 32-bit int, paired with set_Height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_Height();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Height([System.Runtime.InteropServices.InAttribute()] int pHeight);
        
        /// <summary>
        /// The esriDataGraphTSymbolType enum crosses as its underlying integer, so a value cast
        /// from an int that the native side does not recognise is passed through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern ESRI.ArcGIS.Carto.esriDataGraphTSymbolType get_Style();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Style([System.Runtime.InteropServices.InAttribute()] ESRI.ArcGIS.Carto.esriDataGraphTSymbolType pStyle);
        
        /// <summary>
        /// OLE_COLOR carried as int. In the COM standard, a value with high byte 0 is 0x00BBGGRR,
        /// so pure red is 0x000000FF, which is 255, and pure blue is 0x00FF0000. A high byte of
        /// 0x80 instead selects a system colour index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
        public virtual extern int get_Color();
        
        /// <summary>
        /// Takes the same OLE_COLOR int layout that get_Color returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Color([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
        
        /// <summary>
        /// Read-only here. Border settings are changed on the returned IDataGraphTPenProperties
        /// object rather than by assigning a new one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTPenProperties get_BorderProperties();
    }
    
    /// <summary>
    /// COM-imported axis settings object implementing IDataGraphTAxisProperties, the type that the
    /// graph's get_AxisProperties returns.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("8A0E82DD-2010-4AEB-9734-B2643ED82CA8")]
    public class DataGraphTVerticalAxisPropertiesClass : ESRI.ArcGIS.CartoUI.DataGraphTVerticalAxisProperties, ESRI.ArcGIS.Carto.IDataGraphTAxisProperties
    {
        
        /// <summary>
        /// VARIANT_BOOL visibility pair, the same shape as on the symbol class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_Visible();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Visible([System.Runtime.InteropServices.InAttribute()] bool b);
        
        /// <summary>
        /// Logarithmic-scale flag, passed as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_Logarithmic();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Logarithmic([System.Runtime.InteropServices.InAttribute()] bool b);
        
        /// <summary>
        /// Axis title as a BSTR, with set_Title below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Title();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Title([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Title);
        
        /// <summary>
        /// Value format string passed as a BSTR. Its syntax is interpreted natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ValueFormat();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_ValueFormat([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Format);
        
        /// <summary>
        /// Date-time format string, handled like the value format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DateTimeFormat();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_DateTimeFormat([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Format);
        
        /// <summary>
        /// Flags marshalled as VARIANT_BOOL. The Minimum and Maximum values themselves are the
        /// VARIANT members below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_AutomaticMinimum();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_AutomaticMinimum([System.Runtime.InteropServices.InAttribute()] bool b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_AutomaticMaximum();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_AutomaticMaximum([System.Runtime.InteropServices.InAttribute()] bool b);
        
        /// <summary>
        /// The result arrives as a VARIANT and is converted to a managed object. For example, a
        /// VT_R8 becomes a boxed double and VT_EMPTY becomes null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Minimum();
        
        /// <summary>
        /// object is marshalled as a VARIANT. For example, passing 0.5 sends VT_R8 0.5, a DateTime
        /// sends VT_DATE, and null sends VT_EMPTY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Minimum([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object var);
        
        /// <summary>
        /// Maximum getter, marshalled like get_Minimum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Maximum();
        
        /// <summary>
        /// Maximum setter, marshalled like set_Minimum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Maximum([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object var);
        
        /// <summary>
        /// Read-only orientation flag. This class declares no setter for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_IsHorizontal();
    }
    
    /// <summary>
    /// COM-imported histogram that also implements IStatisticsResults. Data enters through SetData
    /// or SetHistogramData and is read back through GetHistogram and the statistics getters.
    /// TypeLibType 2 is the FCanCreate flag.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("FD21F232-67A6-11D3-9F66-00C04F6BC709")]
    public class DataHistogramClass : ESRI.ArcGIS.CartoUI.DataHistogram, ESRI.ArcGIS.CartoUI.IHistogram, ESRI.ArcGIS.CartoUI.IDataHistogram, ESRI.ArcGIS.esriSystem.IStatisticsResults
    {
        
        /// <summary>
        /// Both outputs are VARIANTs converted to managed objects. A SAFEARRAY of VT_R8 arrives as
        /// double[], and one of VT_I4 arrives as int[], so callers must cast to the matching array
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetHistogram([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object doubleArrayValues, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object longArrayFrequencies);
        
        /// <summary>
        /// Takes and returns nothing. The custom minimum and maximum it clears are not exposed
        /// through any member shown here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetCustomMinMax();
        
        /// <summary>
        /// parentHWnd is a window handle carried as int through OLE_HANDLE. ok is ref, so the
        /// native side can write its result into the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExclusionDoModal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd, ref bool ok);
        
        /// <summary>
        /// The answer comes back through the ref bool rather than as a return value, and it
        /// overwrites whatever the caller's variable held.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HasExclusion(ref bool flag);
        
        /// <summary>
        /// Same parent-handle and ref-bool pattern as ExclusionDoModal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SamplingDoModal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd, ref bool ok);
        
        /// <summary>
        /// Reports through the ref bool, like HasExclusion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HasSampling(ref bool flag);
        
        /// <summary>
        /// A managed double[] passed here is wrapped as a VARIANT holding a SAFEARRAY of VT_R8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object doubleArrayValues);
        
        /// <summary>
        /// Takes two VARIANT arrays. A double[] becomes a VT_R8 SAFEARRAY and an int[] becomes
        /// VT_I4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHistogramData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object doubleArrayValues, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object longArrayFrequencies);
        
        /// <summary>
        /// Start of the IStatisticsResults getters, all read-only. Count is an int and the others
        /// are doubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_Count();
        
        /// <summary>
        /// Read-only, like the other statistics getters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_Minimum();
        
        /// <summary>
        /// Read-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_Maximum();
        
        /// <summary>
        /// Read-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_Sum();
        
        /// <summary>
        /// Read-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_Mean();
        
        /// <summary>
        /// Read-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_StandardDeviation();
    }
}
