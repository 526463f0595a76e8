/*
 * Handles the flashcard page's three rating buttons. Each one may first show an interstitial ad,
 * then may pull newly translated entries into the page's relearn list, and finally asks for the
 * next random card with its own rating value. Pulling entries works on one of five tables, picked
 * by numberCollectionFinalCutPro. The entries it copies are flagged as first used and saved, so
 * later calls do not copy them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FinalCutPro.Interfaces;
using Xamarin.Forms;

namespace FinalCutPro {
    public partial class FlashcardCardPageFinalCutPro : ContentPage, INotifyPropertyChanged {
        /// <summary>
        /// Rated as hard, so it passes 2 to the next-card call. Only that value differs from the
        /// easy and obvious handlers.
        /// </summary>
        private async void ButtonHardFinalCutPro(object sender, EventArgs args) {
            // The ad is awaited, so the collection update and the next card wait until Display
            // returns.
            if (AppConstantsFinalCutPro.ShowAdsFlashcard)
                await DependencyService.Get<IAdmobInterstitialAds>().Display(AppConstantsFinalCutPro.InterstitialAllAdsFlashcard);

            int value = 2;

            // When the flag is set, new translated entries are merged before the next card is
            // picked, so they can be drawn this time.
            if (addToCollectionFinalCutPro)
                addTranslateCollectionFinalCutPro();

            getRandomQaAFinalCutPro(value);
        }

        /// <summary>
        /// Rated as easy, so it passes 3 to the next-card call.
        /// </summary>
        private async void ButtonEasyFinalCutPro(object sender, EventArgs args) {
            if (AppConstantsFinalCutPro.ShowAdsFlashcard)
                await DependencyService.Get<IAdmobInterstitialAds>().Display(AppConstantsFinalCutPro.InterstitialAllAdsFlashcard);

            int value = 3;

            if (addToCollectionFinalCutPro)
                addTranslateCollectionFinalCutPro();

            getRandomQaAFinalCutPro(value);
        }

        /// <summary>
        /// Rated as obvious, so it passes 4 to the next-card call.
        /// </summary>
        private async void ButtonObviousFinalCutPro(object sender, EventArgs args) {
            if (AppConstantsFinalCutPro.ShowAdsFlashcard)
                await DependencyService.Get<IAdmobInterstitialAds>().Display(AppConstantsFinalCutPro.InterstitialAllAdsFlashcard);

            int value = 4;

            if (addToCollectionFinalCutPro)
                addTranslateCollectionFinalCutPro();

            getRandomQaAFinalCutPro(value);
        }

        private async void addTranslateCollectionFinalCutPro() { //Using to add new words to temporary collection from previous collection on FlashcardCard page
            // The context is fetched again on every call and stored in the shared field, replacing
            // whatever it held before.
            _contextFinalCutPro = App.GetContextFinalCutPro();

            // numberCollectionFinalCutPro picks the table. Any value outside 1 to 5 adds nothing,
            // but SaveChanges still runs.
            if (numberCollectionFinalCutPro == 1) {
                // Copies every entry that is translated but not yet first used into
                // toLearnAgainFinalCutPro. They are cast to the shared interface so that all five
                // tables can feed one list.
                fullCollectionFinalCutPro.toLearnAgainFinalCutPro.AddRange(new List<Entity.IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(
                    x => x.TranslatedFinalCutPro  == true && x.FirstUsedFinalCutPro == false).Cast<Entity.IQaALanguageFinalCutPro>()));

                // Sets the same matching entries to first used, so a saved later call skips them.
                // For example, three new translations are added once, and then zero the next time.
                _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x=>x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 2) {
                fullCollectionFinalCutPro.toLearnAgainFinalCutPro.AddRange(new List<Entity.IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(
                    x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<Entity.IQaALanguageFinalCutPro>()));

                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x=>x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 3) {
                fullCollectionFinalCutPro.toLearnAgainFinalCutPro.AddRange(new List<Entity.IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(
                    x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<Entity.IQaALanguageFinalCutPro>()));

                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x=>x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 4) {
                fullCollectionFinalCutPro.toLearnAgainFinalCutPro.AddRange(new List<Entity.IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(
                    x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<Entity.IQaALanguageFinalCutPro>()));

                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x=>x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 5) {
                fullCollectionFinalCutPro.toLearnAgainFinalCutPro.AddRange(new List<Entity.IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(
                    x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<Entity.IQaALanguageFinalCutPro>()));

                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x=>x.FirstUsedFinalCutPro = true);
            }

            // Saves the changed first used flags.
            _contextFinalCutPro.SaveChanges();
        }
    }
}
