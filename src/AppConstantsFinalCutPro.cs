/*
 * Supplies ad unit identifiers for each platform and decides when an interstitial ad should be
 * shown in four flows: category, flashcard, learn-flashcard and search-flashcard. Each flow has
 * its own static counter group, which lasts for the process and is shared by every caller. Each
 * ShowAds getter counts one event per read and turns true about every six to eight reads. The
 * matching InterstitialAllAds property gives the unit id to load. Callers should read a ShowAds
 * property once per event, because every read advances its counter.
 */
using System;
using Xamarin.Forms;

namespace FinalCutPro
{
    public class AppConstantsFinalCutPro
    {
        /// <summary>
        /// These three fields are the state for ShowAdsCategory only; the groups below repeat them
        /// with their own fields, so one flow never advances another.
        /// </summary>
        private static int _adCounterCategory;  // Static counter for Ad Alert
        /// <summary>
        /// This is the current interval N; a true result needs the counter to be a multiple of N.
        /// </summary>
        private static int randomNumberCategory = 6;  // Default value of 6
        private static int lastCounterCategory = 0;  // Counter value at the last shown Ad Alert

        public static string AppId
        {
            get
            {
                if (Device.RuntimePlatform == "Android")
                {
                    return "";
                }

                return "";
            }
        }

        public static string BannerId
        {
            get
            {
                // Both branches return the same id, so every platform gets the same banner unit.
                if (Device.RuntimePlatform == "Android")
                {
                    return "ca-app-pub-3940256099942544/6300978111";
                }
                return "ca-app-pub-3940256099942544/6300978111";
            }
        }

        public static string InterstitialVideoAdIdCategory
        {
            get
            {
                if (Device.RuntimePlatform == "Android")
                {
                    return "<CATEGORY_INTERSTITIAL_AD_UNIT_ID>";
                }
                return "<CATEGORY_INTERSTITIAL_AD_UNIT_ID>";
            }
        }

        /// <summary>
        /// This forwards to InterstitialVideoAdIdCategory, so changing that id changes this one
        /// too.
        /// </summary>
        public static string InterstitialAllAdsCategory
        {
            get
            {
                return AppConstantsFinalCutPro.InterstitialVideoAdIdCategory;
            }
        }

        /// <summary>
        /// This getter has a side effect: each read counts one event, even if the caller ignores
        /// the result.
        /// </summary>
        public static bool ShowAdsCategory
        {
            get
            {
                _adCounterCategory++;  // Increment the counter

                // Both tests must pass: divisibility by N and at least N reads since the last
                // true. Trace: reads 1 to 5 fail, and read 6 returns true and sets last to 6. If N
                // becomes 7, the next multiple of 7 that is not below 13 is 14, a gap of 8 reads.
                // If N stays 6, the next true comes at 12.
                if (_adCounterCategory % randomNumberCategory == 0 && _adCounterCategory >= lastCounterCategory + randomNumberCategory)
                {
                    lastCounterCategory = _adCounterCategory;  // Update last_counter
                    // Last is already updated, so the new N only governs the wait that starts
                    // after this read.
                    randomNumberCategory = new Random().Next(6, 8);  // Generate new random number between 6 and 7
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// This is the same scheme as the category group with separate state, so flashcard reads
        /// never move the category counter.
        /// </summary>
        private static int _adCounterFlashcard;  // Static counter for Ad Alert
        private static int randomNumberFlashcard = 6;  // Default value of 6
        private static int lastCounterFlashcard = 0;  // Counter value at the last shown Ad Alert

        public static string InterstitialVideoAdIdFlashcard
        {
            get
            {
                if (Device.RuntimePlatform == "Android")
                {
                    return "<FLASHCARD_INTERSTITIAL_AD_UNIT_ID>";
                }
                return "<FLASHCARD_INTERSTITIAL_AD_UNIT_ID>";
            }
        }

        /// <summary>
        /// This forwards to the flashcard id, so both properties always agree.
        /// </summary>
        public static string InterstitialAllAdsFlashcard
        {
            get
            {
                return AppConstantsFinalCutPro.InterstitialVideoAdIdFlashcard;
            }
        }

        /// <summary>
        /// The rule is the same as ShowAdsCategory, and the extra braces only add a scope.
        /// </summary>
        public static bool ShowAdsFlashcard
        {
            get
            {
                {
                    _adCounterFlashcard++;  // Increment the counter

                    // With N of 6, true comes at reads 6 and 12, or with N of 7 after read 6, at
                    // read 14.
                    if (_adCounterFlashcard % randomNumberFlashcard == 0 && _adCounterFlashcard >= lastCounterFlashcard + randomNumberFlashcard)
                    {
                        lastCounterFlashcard = _adCounterFlashcard;  // Update last_counter
                        randomNumberFlashcard = new Random().Next(6, 8);  // Generate new random number between 6 and 7
                        return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// This is the state for the learn-flashcard flow, independent of the other three groups.
        /// </summary>
        private static int _adCounterLearnFlashcard;  // Static counter for Ad Alert
        private static int randomNumberLearnFlashcard = 6;  // Default value of 6
        private static int lastCounterLearnFlashcard = 0;  // Counter value at the last shown Ad Alert

        public static string InterstitialVideoAdIdLearnFlashcard
        {
            get
            {
                if (Device.RuntimePlatform == "Android")
                {
                    return "<LEARN_FLASHCARD_INTERSTITIAL_AD_UNIT_ID>";
                }
                return "<LEARN_FLASHCARD_INTERSTITIAL_AD_UNIT_ID>";
            }
        }

        /// <summary>
        /// This forwards to the learn-flashcard id.
        /// </summary>
        public static string InterstitialAllAdsLearnFlashcard
        {
            get
            {
                return AppConstantsFinalCutPro.InterstitialVideoAdIdLearnFlashcard;
            }
        }

        /// <summary>
        /// Each read counts one learn-flashcard event.
        /// </summary>
        public static bool ShowAdsLearnFlashcard
        {
            get
            {
                {
                    _adCounterLearnFlashcard++;  // Increment the counter

                    // This uses the same two-part test as the other groups, checked against this
                    // group's own last and N.
                    if (_adCounterLearnFlashcard % randomNumberLearnFlashcard == 0 && _adCounterLearnFlashcard >= lastCounterLearnFlashcard + randomNumberLearnFlashcard)
                    {
                        lastCounterLearnFlashcard = _adCounterLearnFlashcard;  // Update last_counter
                        randomNumberLearnFlashcard = new Random().Next(6, 8);  // Generate new random number between 6 and 7
                        return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// This is the state for the search-flashcard flow, independent of the other three groups.
        /// </summary>
        private static int _adCounterSearchFlashcard;  // Static counter for Ad Alert
        private static int randomNumberSearchFlashcard = 6;  // Default value of 6
        private static int lastCounterSearchFlashcard = 0;  // Counter value at the last shown Ad Alert

        public static string InterstitialVideoAdIdSearchFlashcard
        {
            get
            {
                if (Device.RuntimePlatform == "Android")
                {
                    return "<SEARCH_FLASHCARD_INTERSTITIAL_AD_UNIT_ID>";
                }
                return "<SEARCH_FLASHCARD_INTERSTITIAL_AD_UNIT_ID>";
            }
        }

        /// <summary>
        /// This forwards to the search-flashcard id.
        /// </summary>
        public static string InterstitialAllAdsSearchFlashcard
        {
            get
            {
                return AppConstantsFinalCutPro.InterstitialVideoAdIdSearchFlashcard;
            }
        }

        /// <summary>
        /// Each read counts one search-flashcard event.
        /// </summary>
        public static bool ShowAdsSearchFlashcard
        {
            get
            {
                {
                    _adCounterSearchFlashcard++;  // Increment the counter

                    // True comes only on a multiple of N that is at least N reads after the last
                    // true, as in the category trace.
                    if (_adCounterSearchFlashcard % randomNumberSearchFlashcard == 0 && _adCounterSearchFlashcard >= lastCounterSearchFlashcard + randomNumberSearchFlashcard)
                    {
                        lastCounterSearchFlashcard = _adCounterSearchFlashcard;  // Update last_counter
                        randomNumberSearchFlashcard = new Random().Next(6, 8);  // Generate new random number between 6 and 7
                        return true;
                    }
                    return false;
                }
            }
        }

    }
}
