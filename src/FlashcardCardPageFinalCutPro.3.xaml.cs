using System;
using System.Timers;
using System.Collections.Generic;
using FinalCutPro.Models;
using FinalCutPro.DataServices;
using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;

namespace FinalCutPro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlashcardCardPageFinalCutPro : ContentPage, INotifyPropertyChanged
    {

        #region Property Variables

        //variables used for randomizing results
        Random rand = new Random();

        //current card order
        int currentCardNumber = 0;

        //total number of cards
        int cardTotal = 0;

        //variable that keeps track if the correct answer was pressed
        int selectedCorrect = 0;

        //setup the timer to update the icon
        private System.Timers.Timer _timer;

        //list of flashcards
        List<FlashcardItemFinalCutPro> flashcards;

        /// <summary>
        /// Only enoughhard has an explicit initializer, but both fields start false by default.
        /// InfoCards sets them from the card's text lengths.
        /// </summary>
        bool enoughgood, enoughhard = false;

        FlashcardItemFinalCutPro card;

        #endregion

        #region Constructor Element

        /// <summary>
        /// Constructor
        /// </summary>
        public FlashcardCardPageFinalCutPro()
        {
            // The named labels and buttons only exist after this call, and InfoCards writes to
            // them right away.
            InitializeComponent();

            //circular loop
            flashcards = LoadData.flashcardsListFinalCutPro;

            //display number of cards left
            InfoCards();

            //start timer
            _timer = new System.Timers.Timer(1000);
            // Elapsed fires once a second until the list is empty or an exception is caught, and
            // either one stops the timer for good.
            _timer.Elapsed += Timer_Tick;
            _timer.AutoReset = true;
            _timer.Enabled = true;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Info Cards
        /// </summary>
        void InfoCards()
        {
            // When the list is empty, all four rating buttons are disabled, the counter shows 0
            // and both rows get filler text.
            if (flashcards.Count != 0)
            {
                //get the topmost card and remove it from the list
                card = flashcards[0];
                // Remove drops the first matching item, and that is index 0, the card just taken.
                // The counter then shows the cards left after this one.
                flashcards.Remove(card);

                rand.Next(2);
                // The upper bound is exclusive, so good is only ever 0 or 1, and exactly one of
                // the two branches below runs.
                int good = rand.Next(0, 2);

                if (good == 0)
                {
                    lblRow1FinalCutPro.Text = card.finalcutproinfinitive;
                    lblRow2FinalCutPro.Text = card.finalcutprodefinition;
                    // 1 means the term is on top and the definition below. 2 means the reverse.
                    // OnButtonClicked reads this to store the pair in a fixed order.
                    Settings.Current.FlashcardFinalCutProDefinition = 1;
                }
                if (good == 1)
                {
                    lblRow1FinalCutPro.Text = card.finalcutprodefinition;
                    lblRow2FinalCutPro.Text = card.finalcutproinfinitive;
                    Settings.Current.FlashcardFinalCutProDefinition = 2;
                }

                // Each length is compared with 60 and 120. For example, a 40-character term with a
                // 90-character definition gives good true and hard false. If a side is over 120,
                // or one side is 60 or less while the other is over 120, no branch matches and
                // both flags keep the previous card's values.
                if ((card.finalcutproinfinitive.Length <= 60) && (card.finalcutprodefinition.Length <= 60))
                {
                    enoughgood = true;
                    enoughhard = true;
                }
                else if ((card.finalcutproinfinitive.Length > 60) && (card.finalcutprodefinition.Length > 60) && (card.finalcutproinfinitive.Length <= 120) && (card.finalcutprodefinition.Length <= 120))
                {
                    enoughgood = true;
                    enoughhard = true;
                }
                else if ((card.finalcutproinfinitive.Length <= 60) && (card.finalcutprodefinition.Length > 60) && (card.finalcutprodefinition.Length <= 120))
                {
                    enoughgood = true;
                    enoughhard = false;
                }
                else if ((card.finalcutproinfinitive.Length > 60) && (card.finalcutprodefinition.Length <= 60) && (card.finalcutproinfinitive.Length <= 120))
                {
                    enoughgood = false;
                    enoughhard = true;
                }

                //count remaining cards
                lblCounter2FinalCutPro.Text = Convert.ToString(flashcards.Count);
            }
            else
            {
                btAgainFinalCutPro.IsEnabled = false;
                btEasyFinalCutPro.IsEnabled = false;
                btHardFinalCutPro.IsEnabled = false;
                btObviousFinalCutPro.IsEnabled = false;
                lblCounter2FinalCutPro.Text = Convert.ToString(flashcards.Count);
                lblRow1FinalCutPro.Text = Tools.RandomText();
                lblRow2FinalCutPro.Text = Tools.RandomText();
            }
        }

        async void OnButtonClicked(object sender, EventArgs e)
        {
            // The rows hold card text, so this is true only when a card's term or definition is
            // exactly "next".
            if ((lblRow1FinalCutPro.Text == "next") || (lblRow2FinalCutPro.Text == "next"))
            {
                InfoCards();
            }
            else
            {
                // The answer counts as correct when either row equals the text in
                // lblSelectedFinalCutPro.
                if (lblRow1FinalCutPro.Text == lblSelectedFinalCutPro.Text || lblRow2FinalCutPro.Text == lblSelectedFinalCutPro.Text)
                {
                    //correct answer, change button to left
                    selectedCorrect = 1;
                    if (enoughhard)
                    {
                        btHardFinalCutPro.IsEnabled = false;
                    }
                    else
                    {
                        btHardFinalCutPro.IsEnabled = false;
                        btHardFinalCutPro.Text = "X";
                    }

                    if (enoughgood)
                    {
                        btEasyFinalCutPro.IsEnabled = false;
                    }
                    else
                    {
                        btEasyFinalCutPro.IsEnabled = false;
                        btEasyFinalCutPro.Text = "X";
                    }

                    if ((enoughgood) && (enoughhard))
                    {
                        btAgainFinalCutPro.Text = "X";
                    }
                    else
                    {
                        btAgainFinalCutPro.Text = "";
                    }

                    btObviousFinalCutPro.Text = "next";
                    btObviousFinalCutPro.FontSize = 15;
                    lblSelectedFinalCutPro.TextColor = Xamarin.Forms.Color.FromHex("#4DCC5F");
                    // The card number goes up once per answer, whether it was right or wrong.
                    // Timer_Tick derives cardTotal from it.
                    currentCardNumber = currentCardNumber + 1;
                    btObviousFinalCutPro.IsEnabled = true;
                }
                else
                {
                    //incorrect answer, change button to right
                    selectedCorrect = 2;
                    int randbutton = rand.Next(2);
                    if (randbutton == 0)
                    {
                        btHardFinalCutPro.Text = "next";
                        btHardFinalCutPro.FontSize = 15;
                        btEasyFinalCutPro.IsEnabled = false;
                        btObviousFinalCutPro.IsEnabled = false;
                        btEasyFinalCutPro.Text = "";
                        btObviousFinalCutPro.Text = "";
                    }
                    else
                    {
                        btEasyFinalCutPro.Text = "next";
                        btEasyFinalCutPro.FontSize = 15;
                        btHardFinalCutPro.IsEnabled = false;
                        btObviousFinalCutPro.IsEnabled = false;
                        btHardFinalCutPro.Text = "";
                        btObviousFinalCutPro.Text = "";
                    }

                    btAgainFinalCutPro.Text = "";
                    lblSelectedFinalCutPro.TextColor = Xamarin.Forms.Color.FromHex("#ED405E");
                    currentCardNumber = currentCardNumber + 1;
                    btObviousFinalCutPro.IsEnabled = true;

                    // For values 1 and 2 the stored pair is always (definition, term), whatever
                    // order was on screen. Value 0 stores the rows as shown.
                    if (Settings.Current.FlashcardFinalCutProDefinition == 0)
                    {
                        Settings.Settings_Lists.Add(new Settings.Settings_List(lblRow1FinalCutPro.Text, lblRow2FinalCutPro.Text));
                    }
                    if (Settings.Current.FlashcardFinalCutProDefinition == 1)
                    {
                        Settings.Settings_Lists.Add(new Settings.Settings_List(lblRow2FinalCutPro.Text, lblRow1FinalCutPro.Text));
                    }
                    if (Settings.Current.FlashcardFinalCutProDefinition == 2)
                    {
                        Settings.Settings_Lists.Add(new Settings.Settings_List(lblRow1FinalCutPro.Text, lblRow2FinalCutPro.Text));
                    }

                    await AudioManager.PlaySoundAsync("FinalCutPronooo.mp3");
                }
            }
        }
        async void ButtonAgainFinalCutPro(object sender, EventArgs e)
        {
            await DisplayAlert("Remove the current flashcard from the list", "", "OK");
            // The alert is awaited first, so card is still the one on screen when its term is
            // removed from the completed list.
            Settings.CompletedEntryListFinalCutPro.Remove(card.finalcutproinfinitive);
            InfoCards();
            // The card number goes up after the next card is loaded.
            currentCardNumber += 1;
        }

        void ButtonHardFinalCutPro(object sender, EventArgs e)
        {
            if (selectedCorrect == 1)
            {
                //the number of correct answers effects the chances of repeating
                for (int i = 0; i < 1; i++)
                {
                    // The loop body runs once, so the card goes to the end of the queue and comes
                    // back only after every other remaining card.
                    flashcards.Add(card);
                }
                InfoCards();
            }
            else if (selectedCorrect == 2)
            {
                // When selectedCorrect is still 0, meaning no answer yet, nothing happens.
                InfoCards();
            }
        }

        void ButtonEasyFinalCutPro(object sender, EventArgs e)
        {
            if (selectedCorrect == 1)
            {
                //the number of correct answers effects the chances of repeating
                for (int i = 0; i < 1; i++)
                {
                    flashcards.Add(card);
                }

                InfoCards();
            }
            else if (selectedCorrect == 2)
            {
                InfoCards();
            }
        }

        void ButtonObviousFinalCutPro(object sender, EventArgs e)
        {
            if (selectedCorrect == 1)
            {
                //the number of correct answers effects the chances of repeating
                for (int i = 0; i < 1; i++)
                {
                    flashcards.Add(card);
                }

                InfoCards();
            }
            else if (selectedCorrect == 2)
            {
                InfoCards();
            }
        }

        /// <summary>
        /// Timer Tick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Once the two values differ, cardTotal becomes currentCardNumber + 1 and is set
                // again on every tick. For example, currentCardNumber 3 gives cardTotal 4.
                if (currentCardNumber != cardTotal)
                {
                    cardTotal = currentCardNumber + 1;
                }

                if (lblRow1FinalCutPro.Text == lblSelectedFinalCutPro.Text || lblRow2FinalCutPro.Text == lblSelectedFinalCutPro.Text)
                {
                    // & on bools evaluates both sides but gives the same result as &&.
                    if (enoughgood & enoughhard)
                    {
                        btAgainFinalCutPro.IsVisible = true;
                    }
                    else
                    {
                        btAgainFinalCutPro.IsVisible = false;
                    }
                    btHardFinalCutPro.IsVisible = true;
                    btEasyFinalCutPro.IsVisible = true;
                    btObviousFinalCutPro.IsVisible = true;
                }
                else
                {
                    if ((lblRow1FinalCutPro.Text == "next") || (lblRow2FinalCutPro.Text == "next"))
                    {
                        btAgainFinalCutPro.IsVisible = false;
                        btHardFinalCutPro.IsVisible = false;
                        btEasyFinalCutPro.IsVisible = false;
                        btObviousFinalCutPro.IsVisible = false;
                        btAgainFinalCutPro.Text = "";
                        btHardFinalCutPro.Text = "";
                        btEasyFinalCutPro.Text = "";
                        btObviousFinalCutPro.Text = "";
                    }
                    else
                    {
                        if (enoughgood & enoughhard)
                        {
                            btAgainFinalCutPro.IsVisible = true;
                        }
                        else
                        {
                            btAgainFinalCutPro.IsVisible = false;
                        }
                        btHardFinalCutPro.IsVisible = true;
                        btEasyFinalCutPro.IsVisible = true;
                        btObviousFinalCutPro.IsVisible = true;
                    }
                }

                // The card on screen has already been taken off the list, so the timer stops while
                // the last card is still showing.
                if (flashcards.Count == 0)
                {
                    _timer.Stop();
                }
            }
            catch
            {
                _timer.Stop();
            }
        }
        #endregion
    }
}
