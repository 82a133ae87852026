using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using Host;
using OmapCLI;
using OmapStandIn;

namespace JobTests
{
    /// <summary>
    /// Starts the host stand-in on a fresh copy of its sample shapefiles, as Host.exe does, and answers the modal
    /// dialogs a job opens (the answer runs inside the dialog's modal loop).
    /// </summary>
    static class Job
    {
        /// <summary>The answerers of the running test that have not answered yet</summary>
        static readonly List<Timer> pending = new List<Timer>();

        /// <summary>
        /// Runs the test on a started host; the add-in's items are disposed after it, with the answerers it left.
        /// A modal dialog left open for five seconds is closed and fails the test.
        /// </summary>
        public static void Run(Action<HostSession> test)
        {
            HostSession session = HostSession.Open(Sample());
            string unanswered = null;
            Form open = null;
            DateTime since = DateTime.Now;
            Timer watch = new Timer { Interval = 100 };
            watch.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form != open)
                {
                    open = form;
                    since = DateTime.Now;
                }
                else if (form != null && DateTime.Now - since > TimeSpan.FromSeconds(5))
                {
                    unanswered = unanswered ?? form.GetType().Name + " \"" + form.Text + "\"";
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            watch.Start();
            try
            {
                test(session);
            }
            finally
            {
                watch.Dispose();
                pending.ForEach(t => t.Dispose());
                pending.Clear();
                session.AddIns.Dispose();
                if (unanswered != null)
                    throw new Xunit.Sdk.XunitException("No answer to the dialog " + unanswered);
            }
        }

        /// <summary>A fresh copy of the host's sample folder, with the add-in's per-process state reset</summary>
        public static string Sample()
        {
            string folder = Path.Combine(Path.GetTempPath(), "VelveNixJob" + Guid.NewGuid().ToString("N").Substring(0, 8), "sample");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // The add-in keeps the first application it was given (one per process in the host); each test has its own.
            Type.GetType("VelveNix.ArcMap, VelveNix").GetField("s_app", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The 002 library tests put their own handlers on the one Omap connection; the add-in's are put back.
            Type.GetType("VelveNix.OmapOperation, VelveNix").TypeInitializer.Invoke(null, null);
            return folder;
        }

        /// <summary>Lets the add-in's timer run until Omap holds the add-in's button, for 10 s at most</summary>
        public static void WaitForOmapButton()
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); OmapProgram.ButtonTip == null && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>Gives the Omap stand-in a system projection: latitude/longitude, or the sample's GK CM 117E.</summary>
        public static void OmapProjection(bool gk117)
        {
            new OmapWndCLI();
            OmapWndCLI.g_omapCli.SetSysCoordProj(gk117
                ? new tagPrj { iCoordType = 4, dCentralMeridian = 117, dFalseEasting = 500000, dScaleFactor = 1, dSemimajorAxis = 6378137, dInverseFlattening = 298.257222101, dSemiminorAxis = 6378137 * (1 - 1 / 298.257222101) }
                : new tagPrj { iCoordType = 2, dSemimajorAxis = 6378137, dInverseFlattening = 298.257223563 });
        }

        /// <summary>The map's group of the layers the add-in makes from Omap's objects of one kind (title_Omap_suffix), or null</summary>
        public static ICompositeLayer Group(IMap map, string suffix)
        {
            return Enumerable.Range(0, map.LayerCount).Select(i => map.get_Layer(i)).OfType<ICompositeLayer>()
                .SingleOrDefault(g => ((ILayer)g).Name == map.Name + "_Omap_" + suffix);
        }

        public static List<IFeature> Features(IFeatureLayer layer)
        {
            List<IFeature> features = new List<IFeature>();
            IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                features.Add(f);
            return features;
        }

        /// <summary>Answers the next shown dialog of type T</summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            When(f => f is T, f => answer((T)f));
        }

        /// <summary>Closes the next message box with the given result and hands its text to the caller</summary>
        public static void AnswerMessage(DialogResult result, Action<string> text = null)
        {
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text?.Invoke((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = result;
            });
        }

        static void When(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            pending.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && match(f));
                if (form == null)
                    return;
                pending.Remove(timer);
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }
    }
}
