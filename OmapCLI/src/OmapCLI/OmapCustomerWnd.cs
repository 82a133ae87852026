using System;
using System.Runtime.InteropServices;
using std;

namespace OmapCLI
{
        /// <summary>
        /// 保存经纬度和坐标偏纠状态的类
        /// </summary>
        public class COmapLatlng
        {
            /// <summary>
            /// 纬度
            /// </summary>    
            public double lat;
            /// <summary>
            /// 经度
            /// </summary>    
            public double lng;
            /// <summary>
            /// 是否是真实 GPRS 坐标
            /// </summary>    
            public byte bReal;
        };

        /// <summary>
        /// Same three fields as COmapLatlng; kept as a separate type, so an instance of one is not
        /// assignable to the other.
        /// </summary>
        public class tOmapLatlng
        {
            public double lat;
            public double lng;
            public byte bReal;
        };

	/// <summary>
	/// 创建自定义窗口类接收来自Winodows发送的消息
	/// </summary>
    public class OmapWndCLI : IDisposable
    {
        /// <summary>
        /// 全局的COmapApiCLI对像实例应保存于整个程序的生命周期中
        /// </summary>
        public static COmapApiCLI g_omapCli = null;
        /// <summary>
        /// 传递纬度, 经度, XY时的对象实例
        /// </summary>
        private static tOmapLatlng m_tll;
        /// <summary>
        /// 传递纬度, 经度, XY时的对象实例
        /// </summary>
        private static COmapLatlng m_Latlng;
        /// <summary>
        /// 插件版本
        /// </summary>    
        private int _iOmapVer;
        /// <summary>
        /// 应用程序 ID
        /// </summary>    
        private int _iAppID;
        /// <summary>
        /// 窗口类的名称
        /// </summary>    
        private String _ClassName;

        /// <summary>
        /// 窗口承载对象
        /// </summary>    
        unsafe private HWND__* _hWnd = null;

        /// <summary>
        /// 引入 Win32 函数 DestroyWindow
        /// </summary>
        /// <param name="hWnd">窗口句柄</param>
        /// <returns>销毁是否成功</returns>
        [DllImport("user32.dll")]
        unsafe private static extern int DestroyWindow(HWND__* hWnd);

        /// <summary>
        /// 对自定义窗口类进行初始化的函数
        /// </summary>
        /// <param name="caption">窗口标题文字</param>
        public OmapWndCLI(String caption)
        {
            // Replaces the default caption set by the field initializer; the parameterless
            // constructor keeps that default.
            _caption = caption;
            g_omapCli ??= new COmapApiCLI();
        }

        /// <summary>
        /// Field initializers run before either constructor body, so this text stays the caption
        /// unless the caption constructor overwrites it.
        /// </summary>
        private String _caption = "Solnetra Custom ClassName Window";

        /// <summary>
        /// 使用缺省窗口标题对自定义窗口类进行初始化的函数
        /// </summary>
        public OmapWndCLI()
        {
            g_omapCli ??= new COmapApiCLI();
        }

        /// <summary>
        /// Static, so one handle is shared by every window instance of this class rather than held
        /// per object.
        /// </summary>
        private static GCHandle _windowProcHandle;

        /// <summary>
        /// Registers the window procedure with Omap; the app id and Omap's version come back.
        /// </summary>
        unsafe public void Create()
        {
            WndProc proc = new WndProc(WindowProc);
            _windowProcHandle = GCHandle.Alloc(proc);
            int iOmapVer = 0;
            _iAppID = OmapStandIn.OmapApi.omapApi_Register((IntPtr)_hWnd, Marshal.GetFunctionPointerForDelegate(proc), &iOmapVer);
            _iOmapVer = iOmapVer;
        }

        /// <summary>
        /// Receives Omap's replies and notifications (WM_COPYDATA) and has g_omapCli decode them.
        /// </summary>
        unsafe private int WindowProc(HWND__* hWnd, uint msg, UIntPtr wParam, IntPtr lParam)
        {
            if (msg == OmapStandIn.OmapCmd.WM_COPYDATA && g_omapCli != null)
            {
                COPYDATASTRUCT* cds = (COPYDATASTRUCT*)lParam;
                g_omapCli.OnCopyData((int)cds->dwData, cds->lpData, cds->cbData);
            }
            return 0;
        }

        /// <summary>
        /// 用于执行与释放或重置非托管资源关联的应用程序定义的任务
        /// </summary>
        /// <param name="disposing">指示是否由 Dispose 调用</param>
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing)
        {
            // The window is destroyed only on an explicit Dispose; the class declares no
            // finalizer, so a window that is never disposed stays open.
            if (disposing)
            {
                // Without this check, disposing an instance whose window was never created would
                // pass a null handle to DestroyWindow.
                if (_hWnd != (HWND__*)null)
                {
                    // The DestroyWindow result is ignored and _hWnd is cleared, so a second
                    // Dispose does not call DestroyWindow again with the same handle.
                    DestroyWindow(_hWnd);
                    _hWnd = null;
                }
            }
        }

        /// <summary>
        /// 用于执行与释放或重置非托管资源关联的应用程序定义的任务
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The class declares no finalizer; this call keeps the pattern intact for subclasses
            // that add one.
            GC.SuppressFinalize(this);
        }
    }
}
