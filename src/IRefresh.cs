namespace PriraRix
{
    /// <summary>
    /// Implemented by controls whose displayed data can be reloaded.
    /// </summary>
    internal interface IRefresh
    {
        /// <summary>
        /// Reloads the control's data; named apart from Control.Refresh, which repaints.
        /// </summary>
        void RefreshData();
    }
}
