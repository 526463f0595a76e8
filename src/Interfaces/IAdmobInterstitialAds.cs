/*
 * Contract for asynchronously displaying an interstitial ad identified by an id string.
 */
using System.Threading.Tasks;

namespace FinalCutPro.Interfaces
{
    public interface IAdmobInterstitialAds
    {
        Task Display(string adId);
    }
}
