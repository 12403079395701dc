namespace PriraRix.Properties
{
    /// <summary>
    /// The ribbon's images. The art is not part of the source: each is a blank placeholder of its size.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap Add_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap AspenOnline_AspenOnline_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap CmdImage_ManualUpdate_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap Get_From_Reconcile_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap Get_From_Simulation_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap Import_From_AOL_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap Import_From_Tag_Index_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap LightOFF => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap LightON => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap ReconcileStreams_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap Remove_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap Run_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap Send_Values_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap Setup_Online_Model_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap Setup_reconcile_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap create_plant_data_worksheet_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap create_results_worksheet_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap export_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap optimize_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap optimize_table_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap reconcile_optimize_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap reconcile_table_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap set_period_16 => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap simulation_table_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap solution_summary => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap tags_table_32 => new System.Drawing.Bitmap(32, 32);
    }
}
