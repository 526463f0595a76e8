namespace FinalCutPro
{
    /// <summary>
    /// Interface to publicly show an interstitial ad
    /// </summary>
    public interface IAdInterstitial
    {
        /// <summary>
        /// Returns void, so callers cannot await it or observe when it completes.
        /// </summary>
        void ShowAd();
    }
}
