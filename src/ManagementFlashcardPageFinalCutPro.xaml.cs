/*
 * Lists the user's flashcard records from the app database and opens an editor page for adding or
 * editing a card. It can also export every card to an encrypted file and import such a file back
 * as new cards. openFinalCutPro is a busy flag shared by the handlers: each one runs only while it
 * is 0 and sets it to 1 while it works. OnAppearing sets banner visibility from the first
 * Management row and may start a 10-second re-check timer. It then calls InitializeSettings, which
 * resets the flag and reloads the list. Export and import rely on Encrypt and Decrypt using the
 * same key.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using Newtonsoft.Json;
using Plugin.FilePicker;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FinalCutPro.Interfaces;

namespace FinalCutPro
{
  

    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ManagementFlashcardPageFinalCutPro : ContentPage, INotifyPropertyChanged
	{
        /// <summary>
        /// Fetched again from App.GetContextFinalCutPro before each use; the field only holds the
        /// most recent context.
        /// </summary>
        private AppDbContext _contextFinalCutPro;
        /// <summary>
        /// 0 means idle. Export, import and item tap set it to 1 and return it to 0, but adding a
        /// card leaves it at 1 until InitializeSettings runs on the next appearance.
        /// </summary>
        private Int16 openFinalCutPro;

        /// <summary>
        /// Backing field for IsSomethingVisible, which the XAML can bind because BindingContext is
        /// the page itself.
        /// </summary>
        private bool _isSomethingVisible;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;
        public bool IsSomethingVisible
        {
            set
            {
                // PropertyChanged is raised on every set, even when the value is unchanged.
                _isSomethingVisible = value;
                this.RaisePropertyChanged("IsSomethingVisible");
            }
            get
            {
                return _isSomethingVisible;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if(handler!=null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Replaced with a freshly loaded list on every InitializeSettings and used directly as the
        /// ListView's ItemsSource.
        /// </summary>
        private List<QaALanguageUserFinalCutPro> collectionFinalCutPro = new List<QaALanguageUserFinalCutPro>();
        /// <summary>
        /// Set by a picked import file and cleared when an import fails; InitializeSettings resets
        /// the label only while it is empty.
        /// </summary>
        private String fileName = "";

        public ManagementFlashcardPageFinalCutPro ()
		{
			InitializeComponent ();
		}
        protected override void OnAppearing()
        {
            // With App.showBanner set, the banner is hidden and no re-check timer is started.
            if (App.showBanner)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = false;
                });
                this.BindingContext = this;
            }
            else
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Assumes the Management table has at least one row; the banner shows when
                // BannerTimer is 300 or less, so 250 shows it and 301 hides it.
                bool showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;

                // Visibility drives the UI, so the property is set on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = showBanner;
                });
                BindingContext = this;
                _contextFinalCutPro.SaveChanges();

                // For example, the first appearance makes the counter 1 and this timer captures 1.
                // A disappearance makes it 2, so the next tick returns false and the timer stops,
                // while a later appearance starts a new timer holding 3.
                int bannerCheck = ++bannerCheckFinalCutPro;
                // Task.Run only schedules the timer; its first tick comes 10 seconds later.
                Task.Run(async () => {
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {
                        System.Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString());
                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        // BannerTimer is re-read from a newly fetched context on every tick.
                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsSomethingVisible = showBanner;
                        });
                        _contextFinalCutPro.SaveChanges();


                        this.BindingContext = this;
                        // A tick that finds the counter changed still updates visibility once
                        // before returning false.
                        return bannerCheck == bannerCheckFinalCutPro;
                    }); 
                });
            }

            // Runs in both branches, so every appearance, including the return from the card
            // editor, releases the busy flag and reloads the list.
            InitializeSettings();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            bannerCheckFinalCutPro++;
        }

		private void InitializeSettings()
		{
            // Releases the flag that ButtonAddFlashcard leaves set.
            openFinalCutPro = 0;
            Title = App.LanguageMenuApp123FinalCutPro.MenuManagement123FinalCutPro;
            if (fileName == "" )
            {
                lbl.Text = App.LanguageMenuApp123FinalCutPro.MessageFileName123FinalCutPro + ": ...";
            }
            btExport.Text = App.LanguageMenuApp123FinalCutPro.LabelExport123FinalCutPro;
            btImport.Text = App.LanguageMenuApp123FinalCutPro.LabelImport123FinalCutPro;
            btAddFlashcard.Text = App.LanguageMenuApp123FinalCutPro.LabelAdd123FinalCutPro + " " + App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro;
            _contextFinalCutPro = App.GetContextFinalCutPro();
            // Loads every card row into memory.
            collectionFinalCutPro = _contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().ToList();
            _contextFinalCutPro.SaveChanges();
            searchResultsFinalCutPro.ItemsSource = collectionFinalCutPro;
        }

        async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text is accepted so the entry can be cleared.
            if (string.IsNullOrEmpty(e.NewTextValue))
                return;

            double d;

            // Text that does not parse as a double reverts to the previous value; for example,
            // typing "12a" after "12" restores "12".
            if (!double.TryParse(e.NewTextValue, out d))
                ((Entry)sender).Text = e.OldTextValue;
        }

        async void ButtonExport(object sender, EventArgs args)
        {
            // Ignores the click while another handler holds the busy flag.
            if (openFinalCutPro == 0)
            {
                openFinalCutPro = (Int16)(openFinalCutPro + 1);
                _contextFinalCutPro = App.GetContextFinalCutPro();
                List<QaALanguageUserFinalCutPro> listFinalCutPro = _contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().ToList();
                _contextFinalCutPro.SaveChanges();

                String json = JsonConvert.SerializeObject(listFinalCutPro, Formatting.Indented);

                // Encrypt returns Base64, so the ASCII encoding below loses no characters.
                json = Encrypt(json, "ENCRYPTION_KEY_PLACEHOLDER");
                byte[] JSONBytes = Encoding.ASCII.GetBytes(json);
                DependencyService.Get<IWirteService>().wirteFile("FinalCutPro.aiw", JSONBytes);
                await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageExportAlert123FinalCutPro.Trim() + ". "+ App.LanguageMenuApp123FinalCutPro.MessageExportAlertFile123FinalCutPro.Trim() + ": FinalCutPro.aiw", "OK");
                // DisplayAlert completes only when the alert is dismissed, so the flag stays set
                // until then.
                openFinalCutPro = 0;
            }
        }

        async void ButtonImport(object sender, EventArgs args)
        {
            if (openFinalCutPro == 0)
            {
                openFinalCutPro = (Int16)(openFinalCutPro + 1);
                // PickFile yields null when the user cancels, and then only the flag is reset.
                var file = await CrossFilePicker.Current.PickFile();
                if (file != null)
                {
                    fileName=file.FileName;
                    lbl.Text = App.LanguageMenuApp123FinalCutPro.MessageFileName123FinalCutPro + ": " + file.FileName;
                    try
                    {

                    // Reverses the export path: ASCII bytes back to Base64 text, then decryption.
                    // Malformed Base64 or a wrong key throws, and the catch below handles it.
                    String json = Encoding.ASCII.GetString(file.DataArray);
                    json = Decrypt(json, "ENCRYPTION_KEY_PLACEHOLDER");
                    // Decrypted text lacking "GUIDFinalCutPro" is ignored without any alert.
                    if (json.Contains("GUIDFinalCutPro"))
                    {
                        List<QaALanguageUserFinalCutPro> elements = JsonConvert.DeserializeObject<List<QaALanguageUserFinalCutPro>>(json);

                        // Only question and answer come from the file. Category becomes "My
                        // Collection", the four counters become 0, both flags become true and the
                        // timestamp becomes now. Nothing here checks for existing cards, so
                        // importing one file twice adds its cards twice.
                        elements = (elements.Select(c => new QaALanguageUserFinalCutPro()
                                        {
                                            QuestionFinalCutPro = c.QuestionFinalCutPro,
                                            AnswerFinalCutPro = c.AnswerFinalCutPro,
                                            CategoryFinalCutPro = "My Collection",
                                            AgainSystem123FinalCutPro = 0,
                                            HardSystem123FinalCutPro = 0,
                                            EasySystem123FinalCutPro = 0,
                                            ObviousSystem123FinalCutPro = 0,
                                            TranslatedFinalCutPro = true,
                                            FirstUsedFinalCutPro = true,
                                            LastTime123FinalCutPro = DateTime.Now
                                        })).ToList();
                                _contextFinalCutPro = App.GetContextFinalCutPro();
                                _contextFinalCutPro.QaALanguageUserFinalCutPro.AddRange(elements);
                                _contextFinalCutPro.SaveChanges();
                                // Called directly to reload the list. In the timer branch this
                                // also advances the counter, so the previous timer stops at its
                                // next tick and a new one starts.
                                OnAppearing();
                                await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageImport123FinalCutPro.Trim() + ". " + App.LanguageMenuApp123FinalCutPro.MessageFileName123FinalCutPro + ": " + file.FileName, "OK");
                        }
                    }
                    catch (Exception e)
                    {
                        // The label keeps the failed file name until InitializeSettings next runs.
                        fileName = "";
                        await DisplayAlert("ERROR", App.LanguageMenuApp123FinalCutPro.MessageFileError123FinalCutPro, "OK");
                    }
                }
                openFinalCutPro = 0;
            }
        }


        async void ButtonAddFlashcard(object sender, EventArgs args)
        {
            if (openFinalCutPro == 0)
            {
                // The flag stays at 1 after the push, so a second tap cannot push another editor;
                // it is released when this page reappears.
                openFinalCutPro++;
                await Navigation.PushAsync(new ManagementCardPageFinalCutPro());
           }
        }

        async void SaveOptionsFinalCutPro(object sender, EventArgs args){
            _contextFinalCutPro = App.GetContextFinalCutPro();
            _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
        }

        public async void lvItemTapped(Object sender, ItemTappedEventArgs e)
        {
            if (openFinalCutPro == 0)
            {
                openFinalCutPro = (Int16)(openFinalCutPro + 1);
                // The tapped row's SelectedItem is passed to the editor constructor.
                QaALanguageUserFinalCutPro item1 = (QaALanguageUserFinalCutPro)((ListView)sender).SelectedItem;
                await Navigation.PushAsync(new ManagementCardPageFinalCutPro(item1));
                // Reached after the editor page has been pushed, not after it closes.
                openFinalCutPro = 0;
            }
        }

        /// <summary>
        /// The key is hashed with MD5 into 16 bytes, which serve as a two-part TripleDES key with
        /// ECB mode and PKCS7 padding. The cipher bytes are returned as Base64. Because ECB uses no
        /// IV, the same text and key always give the same output.
        /// </summary>
        public String Encrypt(string text, string key)
        {


            byte[] data = Encoding.UTF8.GetBytes(text);

            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                byte[] keys = md5.ComputeHash(Encoding.UTF8.GetBytes(key));

                using (TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider() { Key = keys, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                {
                    ICryptoTransform transform = tripleDes.CreateEncryptor();
                    byte[] results = transform.TransformFinalBlock(data, 0, data.Length);
                    return Convert.ToBase64String(results, 0, results.Length);
                }
            }
        }

        /// <summary>
        /// Mirrors Encrypt with the same MD5-derived key and settings. Bad Base64 raises
        /// FormatException and a wrong key or corrupted data usually fails at padding removal,
        /// which ButtonImport catches.
        /// </summary>
        public String Decrypt(string cipher, string key)
        {



            byte[] data = Convert.FromBase64String(cipher);

            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                byte[] keys = md5.ComputeHash(Encoding.UTF8.GetBytes(key));

                using (TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider() { Key = keys, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                {
                    ICryptoTransform transform = tripleDes.CreateDecryptor();
                    byte[] results = transform.TransformFinalBlock(data, 0, data.Length);
                    return Encoding.UTF8.GetString(results);
                }
            }
        }


    }
}
