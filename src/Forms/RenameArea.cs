using System;
using System.Windows.Forms;

namespace PriraRix.Forms
{
    /// <summary>
    /// Asks for an area's new name; OK is offered only while a name is entered.
    /// </summary>
    public partial class RenameArea : Form
    {
        public RenameArea(string areaName)
        {
            InitializeComponent();
            _name.Text = areaName;
            _ok.Enabled = !string.IsNullOrWhiteSpace(areaName);
        }

        /// <summary>
        /// The new name, without surrounding spaces.
        /// </summary>
        public string AreaName => _name.Text.Trim();

        private void Name_TextChanged(object sender, EventArgs e)
        {
            _ok.Enabled = !string.IsNullOrWhiteSpace(_name.Text);
        }
    }
}
