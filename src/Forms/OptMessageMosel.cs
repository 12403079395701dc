using System;
using System.Windows.Forms;

namespace PriraRix.Forms
{
    /// <summary>
    /// The optimisation message window: when shown with IsRunning set, it runs the optimisation
    /// over all periods and lists the optimiser's messages as they come.
    /// </summary>
    public partial class OptMessageMosel : Form
    {
        public OptMessageMosel()
        {
            InitializeComponent();
        }

        public bool IsRunning { get; set; }

        public void PrintMsg(string msg)
        {
            Messages.AppendText(msg + Environment.NewLine);
            Application.DoEvents();
        }

        private void OptMessageMosel_Shown(object sender, EventArgs e)
        {
            if (!IsRunning)
            {
                return;
            }
            CloseButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
            var utilities = Globals.ThisAddIn.AddInUtilities;
            utilities.PrintMsgEvent += PrintMsg;
            try
            {
                utilities.RunOptimisation(1, utilities.GetNumPeriods());
            }
            catch (Exception ex)
            {
                PrintMsg(ex.Message);
            }
            finally
            {
                utilities.PrintMsgEvent -= PrintMsg;
                IsRunning = false;
                Cursor = Cursors.Default;
                CloseButton.Enabled = true;
            }
        }
    }
}
