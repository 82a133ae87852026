// Stand-in for the host's object library: ESRI.ArcGIS.Framework application, document and status bar interfaces,
// and the status bar (messages by pane and a progress bar) held in memory. Two esriSystem interfaces it hands out
// (IExtension, IStepProgressor) get their called members here.
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.esriSystem
{
    public partial interface IExtension
    {
        string Name { get; }
    }

    public partial interface IStepProgressor
    {
        int Position { get; set; }
    }
}

namespace ESRI.ArcGIS.Framework
{
    public partial interface IDocument { }
    public partial interface ICommandItem { }
    public partial interface IDockableWindowManager { }

    public partial interface IStatusBar
    {
        string get_Message(int pane);
        void set_Message(int pane, string Message);
        IStepProgressor ProgressBar { get; }
        void ShowProgressBar(string Message, int min, int max, int Step, bool onePanel);
        void StepProgressBar();
        void HideProgressBar();
    }

    public partial interface IApplication
    {
        IDocument Document { get; }
        IStatusBar StatusBar { get; }
        ICommandItem CurrentTool { get; set; }
        int hWnd { get; }
        IExtension FindExtensionByName(string extensionName);
    }

    /// <summary>Status bar: a message per pane (the host program shows pane 0) and a progress bar (end of range, step, position).</summary>
    public partial class StatusBarClass : IStatusBar, IStepProgressor
    {
        private readonly Dictionary<int, string> _messages = new Dictionary<int, string>();

        public int MaxRange { get; private set; }
        public int StepValue { get; private set; }
        public int Position { get; set; }

        public string get_Message(int pane)
        {
            string message;
            return _messages.TryGetValue(pane, out message) ? message : "";
        }

        public void set_Message(int pane, string Message) { _messages[pane] = Message; }
        public IStepProgressor ProgressBar { get { return this; } }

        public void ShowProgressBar(string Message, int min, int max, int Step, bool onePanel)
        {
            MaxRange = max;
            StepValue = Step;
            Position = min;
        }

        /// <summary>Moves the position on by the step, no further than the end of the range.</summary>
        public void StepProgressBar() { Position = System.Math.Min(MaxRange, Position + StepValue); }
        public void HideProgressBar() { }
    }
}
