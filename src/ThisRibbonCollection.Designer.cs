namespace PriraRix
{
    partial class ThisRibbonCollection
    {
        internal AURibbon AURibbon
        {
            get { return this.GetRibbon<AURibbon>(); }
        }
    }
}
