namespace FinalCutPro.XML.Model
{
    public class LanguageSelectAppFinalCutPro
    {
        public short IDLanguage123FinalCutPro { get; set; }
        public string CodeLanguage123FinalCutPro { get; set; }
        public string NameLanguageEngFinalCutPro { get; set; }
        public string NameLanguageFinalCutPro { get; set; }
    }
}
