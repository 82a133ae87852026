// Stand-in for the desktop GIS host program: start-up of the program (argument: a folder of shapefiles).
using System;
using System.IO;
using System.Windows.Forms;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
            Application.EnableVisualStyles();
            // An add-in's error is shown and the program goes on
            Application.ThreadException += delegate (object sender, System.Threading.ThreadExceptionEventArgs e) { MessageBox.Show(e.Exception.ToString(), "Host"); };
            Application.Run(new HostForm(folder));
        }
    }
}
