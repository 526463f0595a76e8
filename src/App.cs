using SkiaSharp;
using System;
using Xamarin.Forms;
using FinalCutPro.Entity;
using FinalCutPro.Resourses.LanguageResX;
using FinalCutPro.DataContext;
using Microsoft.EntityFrameworkCore;
using System.Net.Http;
using System.Net.Http.Headers;
using Plugin.FilePicker.Abstractions;
using Microcharts;
using Exception = System.Exception;
using Color = SkiaSharp.SKColor;
using FinalCutPro.Interfaces;
using Xamarin.Essentials;

namespace FinalCutPro
{
    public partial class App : Application
    {
        /// <summary>
        /// Public field behind LanguageMenuApp123FinalCutPro. The property adds no logic, so both
        /// give the same menu texts.
        /// </summary>
        public static LanguageMenuFinalCutPro languageMenuApp123FinalCutPro;
        public static bool showBanner = false;
        public App()
        {
            InitializeComponent();

            MainPage = new HomePageConstructFinalCutPro(0);
        }

        public static LanguageMenuFinalCutPro LanguageMenuApp123FinalCutPro
        {
            set { languageMenuApp123FinalCutPro = value; }
            get
            {
                return languageMenuApp123FinalCutPro;
            }
        }

       /// <summary>
       /// Every call returns a new context on the same database path, so entities loaded through
       /// one context are not tracked by the next.
       /// </summary>
       public static AppDbContext GetContextFinalCutPro()
        {
            var context123FinalCutPro = new AppDbContext(AppDbContext.dbPath123FinalCutPro);
            return context123FinalCutPro;
        }
    }
}
