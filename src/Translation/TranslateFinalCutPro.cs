/*
 * Translates English text into a chosen language through an HTTP translate endpoint and returns
 * the translated text as one string. The public method builds a GET query, downloads and parses
 * the JSON reply, then passes its first top-level element to the static helper. The helper walks
 * the entries in that element, collecting translated segments and reading transcription values
 * from short entries. Any exception is written to the console and yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FinalCutPro.Entity;

namespace FinalCutPro.Translation
{
    public class TranslateFinalCutPro
    {
        /// <summary>
        /// Translate and Filter the String
        /// </summary>
        /// <param name="toTranslateFinalCutPro"></param>
        /// <param name="languageFinalCutPro"></param>
        public string getTranslateAsyncFinalCutPro(string toTranslateFinalCutPro, LanguageSelectApp123FinalCutPro languageFinalCutPro)
        {
            // Stays empty if any step below throws, so callers get "" instead of an exception.
            string translateTextFinalCutPro = "";

            var handlerFinalCutPro = new HttpClient();
            string originalTextTranscriptionFinalCutPro = null;
            string translatedTextTranscriptionFinalCutPro = null;
            string langEnPt12FinalCutPro = languageFinalCutPro.CodeLanguage123FinalCutPro;

            try
            {
                using (WebClient wc = new WebClient())
                {

                    // Base URL is FINALCUTPRO_TRANSLATE_URL when set, else the Google endpoint;
                    // source is fixed to English, and escaping keeps spaces or ampersands in the
                    // text from breaking the query.
                    var response = wc.DownloadString((Environment.GetEnvironmentVariable("FINALCUTPRO_TRANSLATE_URL") ?? "https://translate.googleapis.com") + "/translate_a/single?client=gtx&sl="
                    + "en" + "&tl=" + langEnPt12FinalCutPro + "&dt=t&q=" + Uri.EscapeDataString(toTranslateFinalCutPro));

                    Console.WriteLine(response);
                    JToken jsonText = JsonConvert.DeserializeObject<JToken>(response);

                    // Only the first top-level element is passed on, as the list of segment
                    // entries.
                    GetMainTranslationInfoFinalCutPro(jsonText[0], out string[] translateFinalCutPro, ref originalTextTranscriptionFinalCutPro,
                    ref translatedTextTranscriptionFinalCutPro);
                    // Segments are joined with no separator, so any spacing must already be inside
                    // each segment.
                    translateTextFinalCutPro = String.Join("", translateFinalCutPro);
                }
            }
            catch (Exception erroFinalCutPro1)
            {
                // Network, JSON parsing and cast failures all end up here and are only logged.
                Console.WriteLine(erroFinalCutPro1.Message);
            }

            return translateTextFinalCutPro;
        }

        /// <summary>
        /// Filter the words
        /// </summary>
        /// <param name="translationInfoFinalCutPro"></param>
        /// <param name="translateFinalCutPro"></param>
        /// <param name="originalTextTranscriptionFinalCutPro"></param>
        /// <param name="translatedTextTranscriptionFinalCutPro"></param>
        protected static void GetMainTranslationInfoFinalCutPro(JToken translationInfoFinalCutPro, out string[] translateFinalCutPro,
            ref string originalTextTranscriptionFinalCutPro, ref string translatedTextTranscriptionFinalCutPro)
        {
            var translationExpressionsFinalCutPro = new List<string>();
            foreach (var expressionFinalCutPro in translationInfoFinalCutPro)
            {
                var length = expressionFinalCutPro.Count();
                // Entries with fewer than five elements are read as transcription rows and never
                // reach the output.
                if (length < 5)
                {
                    var t = expressionFinalCutPro;
                    var countFinalCutPro = t.Count();

                    if (countFinalCutPro == 3)
                    {
                        translatedTextTranscriptionFinalCutPro = (string)t[countFinalCutPro - 1];
                    }
                    else
                    {
                        // For a four-element entry [null, null, "b", "c"], t2 is "b", so
                        // translated becomes "b" and original "c"; if t2 were JSON null,
                        // translated would fall back to "c".
                        var t1 = t[countFinalCutPro - 1];
                        var t2 = t[countFinalCutPro - 2];

                        if (t2 != null && t2.Type != JTokenType.Null)
                        {
                            translatedTextTranscriptionFinalCutPro = (string)t2;
                        }
                        else
                        {
                            translatedTextTranscriptionFinalCutPro = (string)t1;
                        }
                        originalTextTranscriptionFinalCutPro = (string)t1;
                    }
                    continue;
                }

                // In an entry with five or more elements, the first element is taken as that
                // segment's translated text.
                translationExpressionsFinalCutPro.Add(expressionFinalCutPro.First.Value<string>());
            }

            // Array order follows entry order, which fixes the order of the joined result.
            translateFinalCutPro = translationExpressionsFinalCutPro.ToArray();
        }
    }
}
