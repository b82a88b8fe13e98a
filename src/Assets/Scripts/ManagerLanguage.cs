/*
 * Loads localized text from Resources under LanguageFiles, naming each file from a key plus the
 * language enum name (EN or PT), and hands its lines out in order. Whole UI trees are filled by
 * recursive walks that give each eligible TextMesh the next line, so a file's line order must
 * match the hierarchy's depth-first order. Other helpers return single lines or a bio tail, or
 * fill trophy and hint lists. Literal backslash-n sequences in the files become real line breaks.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ManagerLanguage
{
    public enum ELANG
    {
        EN = 0,
        PT = 1
    }

    private static string _path;

    public static void Translate(GameObject go, ELANG lang)
    {
        string _title = go.name;

        var textAsset = (TextAsset)Resources.Load("LanguageFiles/" + go.name + "_" + lang);
        StringReader sr = new StringReader(textAsset.text);

        // The walker is chosen by the root object's name; any other name loads the file but
        // changes nothing.
        if (_title.Equals("Achievements"))
        {
            TMA(sr, go.transform);
        }
        else if (_title.Equals("WindowCredits"))
        {
            TMS(sr, go.transform);
        }
        else if (_title.Equals("Progress"))
        {
            TMG(sr, go.transform);
        }
        sr.Close();
    }

    public static string TranslateBioNameAndLocation(string riderName, ELANG lang)
    {
        var textAsset = (TextAsset)Resources.Load("LanguageFiles/" + riderName + "_bio_" + lang);
        StringReader sr = new StringReader(textAsset.text);
        string ret = sr.ReadLine();
        if (ret != null) ret = ret.Replace("\\n", "\n");
        sr.Close();

        return ret;
    }

    public static string TranslateBio(string riderName, int startingSentence, ELANG lang)
    {
        var textAsset = (TextAsset)Resources.Load("LanguageFiles/" + riderName + "_bio_" + lang);
        StringReader sr = new StringReader(textAsset.text);

        string ret = string.Empty;
        for (int i = 0; ret != null && i < startingSentence; i++)
        {
            sr.ReadLine();
        }
        // Skips startingSentence lines and returns the rest of the file as one string.
        ret = sr.ReadToEnd();

        if (ret != null) ret = ret.Replace("\\n", "\n");
        sr.Close();

        return ret;
    }

    public static string TranslateProSpeech(string riderName, ELANG lang, int sentenceNumber)
    {
        var textAsset = (TextAsset)Resources.Load("LanguageFiles/" + riderName + "_" + lang);
        StringReader sr = new StringReader(textAsset.text);

        int i = 0;
        string ret = string.Empty;
        // Reads sentenceNumber + 1 lines so the last one read is the requested line;
        // sentenceNumber 2 returns the third line, and a shorter file yields null.
        for (; ret != null && i <= sentenceNumber; i++)
        {
            ret = sr.ReadLine();
        }

        if (ret != null) ret = ret.Replace("\\n", "\n");
        sr.Close();

        return ret;
    }

    public static void Translate(TextMesh t, ELANG lang)
    {
        int _language = (int)lang;
        
        switch (_language)
        {
            case (int)ELANG.EN: // eng
                t.text = "Are you sure\nyou want to quit?";
                break;
            case (int)ELANG.PT: // por
                t.text = "Queres mesmo sair?";
                break;
        }
    }

    public static string Translate(int idx, ELANG lang)
    {
        var textAsset = (TextAsset)Resources.Load("LanguageFiles/Generic_" + lang);
        StringReader sr = new StringReader(textAsset.text);
        string ret = string.Empty;

        // idx counts from 0: idx 0 is the first line of the Generic file.
        for (int i = 0; i <= idx; i++)
        {
            ret = sr.ReadLine();
        }
        ret = ret.Replace("\\n", System.Environment.NewLine);
        return ret;
    }

    public static void Translate(List<ResourceTrophies> rt, ELANG lang)
    {
        var textAsset = (TextAsset)Resources.Load("LanguageFiles/Trophies_" + lang);
        StringReader sr = new StringReader(textAsset.text);

        TMT(sr, rt);
    }

    private static void TMT(StringReader sr, List<ResourceTrophies> rt)
    {
        // One line per trophy, in list order.
        foreach (ResourceTrophies t in rt)
        {
            string text = sr.ReadLine();
            text = text.Replace("\\n", System.Environment.NewLine);
            t.message = text;
        }
    }

    public static void Translate(string[] hints, ELANG lang)
    {
        var textAsset = (TextAsset)Resources.Load("LanguageFiles/Hints_" + lang);
        StringReader sr = new StringReader(textAsset.text);

        TMH(sr, hints);
    }

    private static void TMH(StringReader sr, string[] hints)
    {
        // Fills the array in place, one line per slot.
        for (int i = 0; i < hints.Length; i++)
        {
            string text = sr.ReadLine();
            text = text.Replace("\\n", System.Environment.NewLine);
            hints[i] = text;
        }
    }

    private static void TMS(StringReader sr, Transform t)
    {
        TextMesh tm = t.GetComponent<TextMesh>();
        if (ValidTM(t))
        {
            tm.text = sr.ReadLine();
        }
        // Pre-order walk: a valid TextMesh takes its line before any of its children do.
        foreach (Transform child in t)
        {
            TMS(sr, child);
        }
    }

    private static void TMG(StringReader sr, Transform t)
    {
        string name = t.name;
        // A matching node takes a line and its children are skipped; the three named objects, like
        // invalid ones, are never given a line but their children are searched.
        if (ValidTM(t) && !name.Equals("profile_name") && !name.Equals("MR") && !name.Equals("Chall"))
        {
            string text = sr.ReadLine();
            t.GetComponent<TextMesh>().text = text;
        }
        else
        {
            foreach (Transform child in t)
            {
                TMG(sr, child);
            }
        }
    }

    private static bool ValidTM(Transform t)
    {
        TextMesh tm = t.GetComponent<TextMesh>();
        if (tm == null)
        {
            return false;
        }
        string text = tm.text;
        // Empty texts, texts starting with "x 0" and texts starting with a digit are left as they
        // are and do not consume a line.
        if (text.Length == 0 || text.StartsWith("x 0") || char.IsDigit(text.ToCharArray()[0]))
        {
            return false;
        }
        return true;
    }

    private static void TMA(StringReader sr, Transform t)
    {
        // Only objects named Description take a line; the walk does not go below them.
        if (t.name.Equals("Description"))
        {
            string text = sr.ReadLine();
            t.GetComponent<TextMesh>().text = text;
        }
        else
        {
            foreach (Transform child in t)
            {
                TMA(sr, child);
            }
        }
    }
}
