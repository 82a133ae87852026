/*
 * Lazily creates one shared instance that picks an icon folder under the user's temp directory and
 * lists icon ids 1 to 4. test() then makes sure the folder exists and writes each icon as a PNG
 * taken from the VelveNix.Resource resources, skipping files that already exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Timers;

namespace VelveNix.Utils
{
    /// <summary>
    /// 将资源中的图标导出到临时目录
    /// </summary>
    /// 
    class ResourceUtil
    {
        public List<int> ListIconId;

        private static ResourceUtil pRes = null;
        private string strTemp;
        private ResourceUtil()
        {
            pRes = null;
            ListIconId = new List<int>();
            strTemp = Path.GetTempPath();

            // When the temp path contains Local\Temp past its start, the rest is cut off; e.g.
            // ...\AppData\Local\Temp\2\ becomes ...\AppData\Local\Temp, and \VelveNix is then
            // appended.
            string strtmp = @"Local\Temp";
            int idx = strTemp.IndexOf(strtmp);
            if (idx > 0)
            {
                strTemp = strTemp.Substring(0, idx + strtmp.Length);
            }
            //图标文件夹
            strTemp += "\\VelveNix";
        }
        public static ResourceUtil GetInstance()
        {
            if (pRes == null)
            {
                pRes = new ResourceUtil();
                pRes.ListIconId.Add(1);
                pRes.ListIconId.Add(2);
                pRes.ListIconId.Add(3);
                pRes.ListIconId.Add(4);
            }
            return pRes;
        }

        public void test()
        {
            
            DirectoryInfo pDir = new DirectoryInfo(strTemp);
            if (!pDir.Exists)
                pDir.Create();
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(global::VelveNix.Resource));
            foreach (int icon in ListIconId)
            {
                string pPngPath = strTemp ;
                // D4 pads the id to four digits: id 3 gives file 0003_32.png from resource
                // _0003_32.
                pPngPath+=string.Format("\\{0:D4}_32.png", icon);
              
                if (!File.Exists(pPngPath))		//贴图文件不存在
                {
                    string strPng = string.Format("_{0:D4}_32", icon);
                    Image img = (Image)(rm.GetObject(strPng));
                    img.Save(pPngPath);
                }
            }


        }       
    }
}
