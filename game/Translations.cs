/*
 * Loads a key-to-translations table from a Resources text asset and renders keys, which may hold
 * markers, in English, Arabic or Russian. The static constructor runs Initialize, which splits the
 * asset into rows and cells, then fills three tables: the key table, a reverse table from
 * translated text back to its key, and the readable language names. Get cuts a key into pieces
 * with checkfor_t and checkfor_s in one shared static list, looks up translatable pieces and
 * copies literal ones. The chosen language is kept in PlayerPrefs under "Language", and
 * SwitchLanguageTo pushes a change to localizing components in the scene.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using UnityEngine;

public static class Translations
{
    /// <summary>
    /// One row of the table: translations has one slot per entry in Languages, in the order EN, AR,
    /// RU, and a slot stays null when the row has no cell for it.
    /// </summary>
    public class Translation
    {
        public string key;
        public string[] translations;
    }

    /// <summary>
    /// Maps a trimmed key to its row; filled only by Initialize, where the first row with a given
    /// key wins.
    /// </summary>
    static Dictionary<string, Translation> translations = new Dictionary<string, Translation>();
    /// <summary>
    /// Reverse map from each translated cell text back to its key, used by Translate; when two rows
    /// share a cell text, the later row overwrites the earlier one.
    /// </summary>
    static Dictionary<string, string> keys = new Dictionary<string, string>();

    /// <summary>
    /// N marks that the language has not been read from PlayerPrefs yet.
    /// </summary>
    static LanguageCode currentLanguage = LanguageCode.N;

    static Translations()
    {
        Initialize();
    }

    public static LanguageCode CurrentLanguage
    {
        get
        {
            // The first read loads the stored value; -1 means the key was never set, so English is
            // chosen and written back, and later runs read it from PlayerPrefs.
            if (currentLanguage == LanguageCode.N)
            {
                int language = PlayerPrefs.GetInt("Language", -1);
                if (language == -1)
                {
                    currentLanguage = LanguageCode.EN;
                    language = (int)currentLanguage;
                    PlayerPrefs.SetInt("Language", language);
                    PlayerPrefs.Save();
                }
                else
                {
                    // A stored value is cast straight back to LanguageCode, matching the integer
                    // the setter writes.
                    currentLanguage = (LanguageCode)language;
                }
            }
            return currentLanguage;
        }
        set
        {
            // Stores the enum's integer value and saves PlayerPrefs at once, so the choice
            // survives a restart.
            currentLanguage = value;
            PlayerPrefs.SetInt("Language", (int)currentLanguage);
            PlayerPrefs.Save();
        }
    }

    static string[] languages = null;
    /// <summary>
    /// Column order here matches cells 1 to 3 of each row in Initialize and the indexes Get picks
    /// for EN, AR and RU; its length sizes each Translation array.
    /// </summary>
    public static string[] Languages
    {
        get
        {
            if (languages == null)
            {
                languages = new string[3];
                languages[0] = "EN";
                languages[1] = "AR";
                languages[2] = "RU";
            }
            return languages;
        }
    }

    public static Dictionary<string, Translation> Dictionary
    {
        get
        {
            return translations;
        }
    }

    /// <summary>
    /// Splits on literal markers rather than on newlines and commas, with no quoting, so cell text
    /// may hold commas and line breaks. Example: "K1_,_a_,_b_n_K2_,_c" gives [[K1, a, b], [K2, c]];
    /// an empty input gives one row holding one empty cell, which Initialize skips.
    /// </summary>
    static List<List<string>> fromString(string csvText)
    {
        List<List<string>> result = new List<List<string>>();
        string[] lines = csvText.Split(new string[] { "_n_" }, StringSplitOptions.None);
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i];

            List<string> tokens = new List<string>();
            string[] split = line.Split(new string[] { "_,_" }, StringSplitOptions.None);
            tokens.AddRange(split);
            result.Add(tokens);
        }
        return result;
    }

    /// <summary>
    /// Loads the Language from our TextAsset class
    /// </summary>
    public static void Initialize()
    {
        // Clear any previous translations
        translations.Clear();

        // Resources.Load looks for an asset named Translations under a Resources folder.
        TextAsset ta = Resources.Load<TextAsset>("Translations");

        // Check if the asset was found.
        if (ta == null)
        {
            Debug.LogError("language asset not found");
            // Returning here also skips filling readableLanguage, so GetReadableName then falls
            // back to enum names.
            return;
        }

        // get the text from it
        string stringToLoad = ta.text;

        // Starts to separate the stringToLoad into rows and columns
        List<List<string>> rows = fromString(stringToLoad);

        // Iterate through our rows list and turns it into our desired dictionary.
        for (int i = 0; i < rows.Count; i++)
        {
            List<string> keyValueList = rows[i];
            // Rows with only a key cell, including blank lines, carry no translation and are
            // skipped.
            if (keyValueList.Count <= 1)
                continue;


            string key;
            // The literal two-character sequence backslash n becomes a real newline, the same
            // replacement Get applies to its input before lookup.
            key = keyValueList[0].Replace("\\n", "\n");

            if (string.IsNullOrEmpty(key))
            {
                continue;
            }
            // Trim here strips all whitespace, while Get and its splitters strip only spaces, so a
            // lookup matches only if the requested piece has no leading or trailing tabs or
            // newlines.
            key = key.Trim();

            Translation translation = null;
            // On a duplicate key the first row is kept and the later one is only logged.
            if (translations.TryGetValue(key, out translation))
            {
                Debug.LogError("Translations for " + key + " already exists");
                continue;
            }

            translation = new Translation();

            translation.translations = new string[Languages.Length];

            translations[key] = translation;

            if (keyValueList.Count > 1)
            {
                translation.translations[0] = keyValueList[1];
                // Each cell also goes into the reverse map, so Translate can find the key from
                // text in any of the three languages.
                keys[keyValueList[1]] = key;
            }
            if (keyValueList.Count > 2)
            {
                translation.translations[1] = keyValueList[2];
		        keys[keyValueList[2]] = key;
            }
            if (keyValueList.Count > 3)
            {
                // Cells past the fourth are ignored.
                translation.translations[2] = keyValueList[3];
                keys[keyValueList[3]] = key;
            }
        }

        // C# runs static field initializers before the static constructor body, so
        // readableLanguage already exists when the constructor's call to Initialize reaches here;
        // clearing resets it on later calls.
        readableLanguage.Clear();
        readableLanguage[LanguageCode.N] = "null";
        readableLanguage[LanguageCode.AA] = "Afar";
        readableLanguage[LanguageCode.AB] = "Abkhazian";
        readableLanguage[LanguageCode.AF] = "Afrikaans";
        readableLanguage[LanguageCode.AM] = "Amharic";
        readableLanguage[LanguageCode.AR] = "Arabic";
        readableLanguage[LanguageCode.AS] = "Assamese";
        readableLanguage[LanguageCode.AY] = "Aymara";
        readableLanguage[LanguageCode.AZ] = "Azerbaijani";
        readableLanguage[LanguageCode.BA] = "Bashkir";
        readableLanguage[LanguageCode.BE] = "Byelorussian";
        readableLanguage[LanguageCode.BG] = "Bulgarian";
        readableLanguage[LanguageCode.BH] = "Bihari";
        readableLanguage[LanguageCode.BI] = "Bislama";
        readableLanguage[LanguageCode.BN] = "Bengali";
        readableLanguage[LanguageCode.BO] = "Tibetan";
        readableLanguage[LanguageCode.BR] = "Breton";
        readableLanguage[LanguageCode.CA] = "Catalan";
        readableLanguage[LanguageCode.CO] = "Corsican";
        readableLanguage[LanguageCode.CS] = "Czech";
        readableLanguage[LanguageCode.CY] = "Welch";
        readableLanguage[LanguageCode.DA] = "Danish";
        readableLanguage[LanguageCode.DE] = "German";
        readableLanguage[LanguageCode.DZ] = "Bhutani";
        readableLanguage[LanguageCode.EL] = "Greek";
        readableLanguage[LanguageCode.EN] = "English";
        readableLanguage[LanguageCode.EO] = "Esperanto";
        readableLanguage[LanguageCode.ES] = "Spanish";
        readableLanguage[LanguageCode.ET] = "Estonian";
        readableLanguage[LanguageCode.EU] = "Basque";
        readableLanguage[LanguageCode.FA] = "Persian";
        readableLanguage[LanguageCode.FI] = "Finnish";
        readableLanguage[LanguageCode.FJ] = "Fiji";
        readableLanguage[LanguageCode.FO] = "Faeroese";
        readableLanguage[LanguageCode.FR] = "French";
        readableLanguage[LanguageCode.FY] = "Frisian";
        readableLanguage[LanguageCode.GA] = "Irish";
        readableLanguage[LanguageCode.GD] = "Scots Gaelic";
        readableLanguage[LanguageCode.GL] = "Galician";
        readableLanguage[LanguageCode.GN] = "Guarani";
        readableLanguage[LanguageCode.GU] = "Gujarati";
        readableLanguage[LanguageCode.HA] = "Hausa";
        readableLanguage[LanguageCode.HI] = "Hindi";
        readableLanguage[LanguageCode.HE] = "Hebrew";
        readableLanguage[LanguageCode.HR] = "Croatian";
        readableLanguage[LanguageCode.HU] = "Hungarian";
        readableLanguage[LanguageCode.HY] = "Armenian";
        readableLanguage[LanguageCode.IA] = "Interlingua";
        readableLanguage[LanguageCode.ID] = "Indonesian";
        readableLanguage[LanguageCode.IE] = "Interlingue";
        readableLanguage[LanguageCode.IK] = "Inupiak";
        readableLanguage[LanguageCode.IN] = "former Indonesian";
        readableLanguage[LanguageCode.IS] = "Icelandic";
        readableLanguage[LanguageCode.IT] = "Italian";
        readableLanguage[LanguageCode.IU] = "Inuktitut (Eskimo)";
        readableLanguage[LanguageCode.IW] = "DEPRECATED: former Hebrew";
        readableLanguage[LanguageCode.JA] = "Japanese";
        readableLanguage[LanguageCode.JI] = "DEPRECATED: former Yiddish";
        readableLanguage[LanguageCode.JW] = "Javanese";
        readableLanguage[LanguageCode.KA] = "Georgian";
        readableLanguage[LanguageCode.KK] = "Kazakh";
        readableLanguage[LanguageCode.KL] = "Greenlandic";
        readableLanguage[LanguageCode.KM] = "Cambodian";
        readableLanguage[LanguageCode.KN] = "Kannada";
        readableLanguage[LanguageCode.KO] = "Korean";
        readableLanguage[LanguageCode.KS] = "Kashmiri";
        readableLanguage[LanguageCode.KU] = "Kurdish";
        readableLanguage[LanguageCode.KY] = "Kirghiz";
        readableLanguage[LanguageCode.LA] = "Latin";
        readableLanguage[LanguageCode.LN] = "Lingala";
        readableLanguage[LanguageCode.LO] = "Laothian";
        readableLanguage[LanguageCode.LT] = "Lithuanian";
        readableLanguage[LanguageCode.LV] = "Latvian, Lettish";
        readableLanguage[LanguageCode.MG] = "Malagasy";
        readableLanguage[LanguageCode.MI] = "Maori";
        readableLanguage[LanguageCode.MK] = "Macedonian";
        readableLanguage[LanguageCode.ML] = "Malayalam";
        readableLanguage[LanguageCode.MN] = "Mongolian";
        readableLanguage[LanguageCode.MO] = "Moldavian";
        readableLanguage[LanguageCode.MR] = "Marathi";
        readableLanguage[LanguageCode.MS] = "Malay";
        readableLanguage[LanguageCode.MT] = "Maltese";
        readableLanguage[LanguageCode.MY] = "Burmese";
        readableLanguage[LanguageCode.NA] = "Nauru";
        readableLanguage[LanguageCode.NE] = "Nepali";
        readableLanguage[LanguageCode.NL] = "Dutch (Standard)";
        readableLanguage[LanguageCode.NL_BE] = "Dutch (Belgium)";
        readableLanguage[LanguageCode.NO] = "Norwegian";
        readableLanguage[LanguageCode.OC] = "Occitan";
        readableLanguage[LanguageCode.OM] = "(Afan) Oromo";
        readableLanguage[LanguageCode.OR] = "Oriya";
        readableLanguage[LanguageCode.PA] = "Punjabi";
        readableLanguage[LanguageCode.PL] = "Polish";
        readableLanguage[LanguageCode.PS] = "Pashto";
        readableLanguage[LanguageCode.PT] = "Portuguese";
        readableLanguage[LanguageCode.QU] = "Quechua";
        readableLanguage[LanguageCode.RM] = "Rhaeto-Romance";
        readableLanguage[LanguageCode.RN] = "Kirundi";
        readableLanguage[LanguageCode.RO] = "Romanian";
        readableLanguage[LanguageCode.RO_MO] = "Romanian (Republic of Moldova)";
        readableLanguage[LanguageCode.RU] = "Russian";
        readableLanguage[LanguageCode.RU_MO] = "Russian (Republic of Moldova)";
        readableLanguage[LanguageCode.RW] = "Kinyarwanda";
        readableLanguage[LanguageCode.SA] = "Sanskrit";
        readableLanguage[LanguageCode.SD] = "Sindhi";
        readableLanguage[LanguageCode.SG] = "Sangro";
        readableLanguage[LanguageCode.SH] = "Serbo-Croatian";
        readableLanguage[LanguageCode.SI] = "Singhalese";
        readableLanguage[LanguageCode.SK] = "Slovak";
        readableLanguage[LanguageCode.SL] = "Slovenian";
        readableLanguage[LanguageCode.SM] = "Samoan";
        readableLanguage[LanguageCode.SN] = "Shona";
        readableLanguage[LanguageCode.SO] = "Somali";
        readableLanguage[LanguageCode.SQ] = "Albanian";
        readableLanguage[LanguageCode.SR] = "Serbian";
        readableLanguage[LanguageCode.SS] = "Siswati";
        readableLanguage[LanguageCode.ST] = "Sesotho";
        readableLanguage[LanguageCode.SU] = "Sudanese";
        readableLanguage[LanguageCode.SV] = "Swedish";
        readableLanguage[LanguageCode.SV_FI] = "Swedish (finland)";
        readableLanguage[LanguageCode.SW] = "Swahili";
        readableLanguage[LanguageCode.TA] = "Tamil";
        readableLanguage[LanguageCode.TE] = "Tegulu";
        readableLanguage[LanguageCode.TG] = "Tajik";
        readableLanguage[LanguageCode.TH] = "Thai";
        readableLanguage[LanguageCode.TI] = "Tigrinya";
        readableLanguage[LanguageCode.TK] = "Turkmen";
        readableLanguage[LanguageCode.TL] = "Tagalog";
        readableLanguage[LanguageCode.TN] = "Setswana";
        readableLanguage[LanguageCode.TO] = "Tonga";
        readableLanguage[LanguageCode.TR] = "Turkish";
        readableLanguage[LanguageCode.TS] = "Tsonga";
        readableLanguage[LanguageCode.TT] = "Tatar";
        readableLanguage[LanguageCode.TW] = "Twi";
        readableLanguage[LanguageCode.UG] = "Uigur";
        readableLanguage[LanguageCode.UK] = "Ukrainian";
        readableLanguage[LanguageCode.UR] = "Urdu";
        readableLanguage[LanguageCode.UZ] = "Uzbek";
        readableLanguage[LanguageCode.VI] = "Vietnamese";
        readableLanguage[LanguageCode.VO] = "Volapuk";
        readableLanguage[LanguageCode.WO] = "Wolof";
        readableLanguage[LanguageCode.XH] = "Xhosa";
        readableLanguage[LanguageCode.YI] = "Yiddish";
        readableLanguage[LanguageCode.YO] = "Yoruba";
        readableLanguage[LanguageCode.ZA] = "Zhuang";
        readableLanguage[LanguageCode.ZH] = "Chinese Simplified";
        readableLanguage[LanguageCode.ZH_TW] = "Chinese Traditional / Chinese (Taiwan)";
        readableLanguage[LanguageCode.ZH_HK] = "Chinese (Hong Kong SAR)";
        readableLanguage[LanguageCode.ZH_CN] = "Chinese (PRC)";
        readableLanguage[LanguageCode.ZH_SG] = "Chinese (Singapore)";
        readableLanguage[LanguageCode.ZU] = "Zulu";
    }

    /// <summary>
    /// One piece of a parsed key: translate true means Get looks the text up in translations, false
    /// means Get copies it unchanged.
    /// </summary>
    class SubTranslate
    {
        public string text;
        public bool translate;
    }
    /// <summary>
    /// Shared scratch list reused by every Get call; parseTranslation clears it, so it only ever
    /// holds the pieces of the latest key parsed.
    /// </summary>
    static List<SubTranslate> subTranslation = new List<SubTranslate>();

    /// <summary>
    /// Cuts input at each "_t" … "t_" pair and appends the text before, inside and after the pair
    /// as separate pieces, all marked for translation, so the markers only set piece boundaries.
    /// Example: "A _tB Ct_ D" gives A, B C and D. Empty pieces are dropped. Returns whether any
    /// "_t" was seen.
    /// </summary>
    static bool checkfor_t(string input, ref List<SubTranslate> subTranslation)
    {
        bool found = false;
        int pos = -1;
        while ((pos = input.IndexOf("_t")) != -1)
        {
            found = true;
            string text = input.Substring(0, pos);
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Trim(' ');
            }

            // Skips the two marker characters.
            input = input.Substring(pos + 2);


            if (!string.IsNullOrEmpty(text))
            {
                subTranslation.Add(new SubTranslate { text = text, translate = true });
            }



            pos = input.IndexOf("t_");
            if (pos != -1)
            {
                text = input.Substring(0, pos);
                if (!string.IsNullOrEmpty(text))
                {
                    text = text.Trim(' '); ;
                }
                if (!string.IsNullOrEmpty(text))
                {
                    subTranslation.Add(new SubTranslate { text = text, translate = true });
                }
                input = input.Substring(pos + 2);
            }
            else
            {
                // Without a closing t_, the rest after _t stays in input and is handled by the
                // next pass or by the trailing-text check.
                Debug.LogError("can not find t_");
            }

            // Text after the last pair is added only once no further _t remains; otherwise the
            // next loop pass splits it.
            if (!string.IsNullOrEmpty(input) && input.IndexOf("_t") == -1)
            {
                subTranslation.Add(new SubTranslate { text = input.Trim(' '), translate = true });
            }


        }

        // Handles input with no markers at all, which becomes one trimmed piece; an empty input
        // adds no piece.
        if (!found && !string.IsNullOrEmpty(input))
        {
            subTranslation.Add(new SubTranslate { text = input.Trim(' '), translate = true });
        }

        return found;
    }


    /// <summary>
    /// Replaces piece i with the pieces of its text cut at "_s" … "s_". Text before a pair is
    /// marked for translation, text inside a pair keeps translate false so Get copies it literally,
    /// and text after the last pair is marked for translation. Example: "Score _s 42 s_ points"
    /// gives Score (translate), 42 (literal), points (translate). Without "_s" the piece is put
    /// back unchanged at i. The i parameter is a copy, so the caller's loop index does not move.
    /// </summary>
    static bool checkfor_s(int i, ref List<SubTranslate> subTranslation)
    {
        SubTranslate current = subTranslation[i];
        // Removing first lets the new pieces be inserted at the same position, keeping the list
        // order.
        subTranslation.RemoveAt(i);

        bool found = false;
        int pos = -1;
        while ((pos = current.text.IndexOf("_s")) != -1)
        {
            found = true;
            string text = current.text.Substring(0, pos);
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Trim(' ');
            }

            current.text = current.text.Substring(pos + 2);


            if (!string.IsNullOrEmpty(text))
            {
                // i++ advances only this method's copy, so each insert lands after the previous
                // one.
                subTranslation.Insert(i++, new SubTranslate { text = text, translate = true });
            }



            pos = current.text.IndexOf("s_");
            if (pos != -1)
            {
                text = current.text.Substring(0, pos);
                if (!string.IsNullOrEmpty(text))
                {
                    text = text.Trim(' ');
                }
                if (!string.IsNullOrEmpty(text))
                {
                    // No translate flag here: the text between _s and s_ defaults to false and is
                    // copied literally.
                    subTranslation.Insert(i++, new SubTranslate { text = text });
                }
                current.text = current.text.Substring(pos + 2);
            }
            else
            {
                Debug.LogError("can not find s_");
            }

        }

        if (!found)
        {
            subTranslation.Insert(i++, current);
        }
        else
        {
            if (!string.IsNullOrEmpty(current.text))
            {
                // Inserted at i without advancing, since it is the last piece produced.
                subTranslation.Insert(i, new SubTranslate { text = current.text.Trim(' '), translate = true });
            }
        }

        return found;
    }

    /// <summary>
    /// Runs the _t pass on the whole input, then the _s pass on each piece. The loop rereads Count
    /// on every step, so pieces inserted by checkfor_s are visited again, and those without _s are
    /// put back as they were.
    /// </summary>
    static void parseTranslation(string input)
    {
        subTranslation.Clear();


        checkfor_t(input, ref subTranslation);


        for (int i = 0; i < subTranslation.Count; i++)
        {
            checkfor_s(i, ref subTranslation);
        }

    }



    /// <summary>
    /// Uses CurrentLanguage, which reads PlayerPrefs on first use.
    /// </summary>
    public static string Get(string key)
    {
        return Get(key, CurrentLanguage);
    }
    /// <summary>
    /// Builds the result piece by piece. Literal pieces are copied, a piece that is exactly a
    /// newline emits a newline, and every other piece must be a key in translations, whose column
    /// for code is appended. Pieces are joined by one space, except after a newline piece and after
    /// the last piece. If any translatable piece is missing from the table, the whole prepared key
    /// is returned instead.
    /// </summary>
    public static string Get(string key, LanguageCode code)
    {
        if (!string.IsNullOrEmpty(key))
        {
            key = key.Trim(' ');
            // Turns a literal backslash n into a newline, as Initialize does for stored keys.
            key = key.Replace("\\n", "\n");
        }

        subTranslation.Clear();
        parseTranslation(key);

        string result = string.Empty;

        for (int i = 0; i < subTranslation.Count; i++)
        {
            if (!subTranslation[i].translate)
            {
                result += subTranslation[i].text;
                if (i < subTranslation.Count - 1)
                {
                    result += " ";
                }
            }
            else
            {
                Translation translate = null;
                // A piece that is exactly a newline is emitted as is, with no lookup and no
                // following space.
                if (subTranslation[i].text == "\n")
                {
                    result += "\n";
                }
                else if (translations.TryGetValue(subTranslation[i].text, out translate))
                {
                    // Only EN, AR and RU pick a column (0, 1 and 2, as in Languages); for any
                    // other code nothing is appended, but the separating space still is. A null
                    // cell from a short row also appends nothing, since string concatenation
                    // treats null as empty.
                    if (code == LanguageCode.EN)
                        result += translate.translations[0];

                    if (code == LanguageCode.AR)
                        result += translate.translations[1];

                    if (code == LanguageCode.RU)
                        result += translate.translations[2];

                    if (i < subTranslation.Count - 1)
                    {
                        result += " ";
                    }
                }
                else
                {
                    // One unknown piece discards everything built so far and returns the key after
                    // space trimming and newline replacement.
                    return key;
                }
            }
        }

        return result;
    }

    public static string Translate(string sentece)
    {
        return Translate(sentece, CurrentLanguage);
    }

    /// <summary>
    /// Maps already translated text back to its key through the reverse map and renders that key in
    /// code, so a shown English string can be re-rendered in Russian. A sentence that matches no
    /// cell throws KeyNotFoundException from the dictionary indexer.
    /// </summary>
    public static string Translate(string sentence, LanguageCode code)
    {
        string key = keys[sentence];
        return Get(key, code);
    }
    /// <summary>
    /// Stores and persists the new language first. Then it asks each active LocalizeContainer and
    /// TextureLocalizeContainer in the loaded scenes to switch, and finally refreshes the dynamic
    /// textures.
    /// </summary>
    public static void SwitchLanguageTo(LanguageCode code)
    {
        CurrentLanguage = code; // the above will set the current language

        LocalizeContainer[] localizeContainers = UnityEngine.Object.FindObjectsOfType(typeof(LocalizeContainer)) as LocalizeContainer[];
        for (int i = 0; i < localizeContainers.Length; i++)
        {
            // SendMessage calls a method named SwitchLanguage, passing code, on every
            // MonoBehaviour of the container's GameObject.
            localizeContainers[i].SendMessage("SwitchLanguage", code);
        }

        TextureLocalizeContainer[] textureLocalizeContainers = UnityEngine.Object.FindObjectsOfType(typeof(TextureLocalizeContainer)) as TextureLocalizeContainer[];
        for (int i = 0; i < textureLocalizeContainers.Length; i++)
        {
            textureLocalizeContainers[i].SendMessage("SwitchLanguage", code);
        }

        ResetGraphics();
    }

    /// <summary>
    /// Calls Set on every active UITextureDynamic found in the loaded scenes.
    /// </summary>
    public static void ResetGraphics()
    {
        UITextureDynamic[] uiTextures = UnityEngine.Object.FindObjectsOfType(typeof(UITextureDynamic)) as UITextureDynamic[];
        foreach (var item in uiTextures)
        {
            item.Set();
        }
    }

    public static bool IsCurrentLanguage(LanguageCode code)
    {
        return CurrentLanguage == code;
    }

    static Dictionary<LanguageCode, string> readableLanguage = new Dictionary<LanguageCode, string>();
    /// <summary>
    /// Extension method on LanguageCode: returns the name from the table Initialize fills, or the
    /// enum member name when there is no entry.
    /// </summary>
    public static string GetReadableName(this LanguageCode _this)
    {
        string result = null;
        if (readableLanguage.TryGetValue(_this, out result))
        {
            return result;
        }
        return _this.ToString();
    }
}

/// <summary>
/// Serializable record pairing a language, held as both a string and a LanguageCode, with a
/// position, rotation, scale and a LabelInfo.
/// </summary>
[System.Serializable]
public class LabelContainer
{
    public string language;
    public LanguageCode languageCode;
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 scale;
    public LabelInfo labelInfo;
}
