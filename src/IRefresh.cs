namespace PriraRix
{
    /// <summary>
    /// Implemented by controls whose displayed data can be reloaded.
    /// </summary>
    internal interface IRefresh
    {
        /// <summary>
        /// The method name is spelled this way and every implementer must use the same spelling.
        /// </summary>
        void Refesh();
    }
}
