/*
 * Builds the ribbon from the shared ribbon factory, then on load calls SetRibbonState(false) to
 * disable the case-dependent controls until a case is opened.
 */
using System;
using Microsoft.Office.Tools.Ribbon;

namespace PriraRix
{
    public partial class AURibbon : RibbonBase
    {
        public AURibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        private void AURibbon_Load(object sender, RibbonUIEventArgs e)
        {
            SetRibbonState(false);
        }

        private void AURibbon_Close(object sender, EventArgs e)
        {
        }
    }
}
