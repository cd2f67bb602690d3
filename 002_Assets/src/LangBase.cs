/*
 * Looks terms up in I2 Localization for the current language and text direction.
 */
using I2.Loc;

public class LangBase
{
    /// <summary>
    /// A missing or empty translation returns the term itself with escaped \n and \t made real,
    /// except for t_0, whose empty translation is returned as is.
    /// </summary>
    public static string Get(string Term)
    {
        string translation = LocalizationManager.GetTermTranslation(Term, LocalizationManager.IsRight2Left, 0, false);
        if (string.IsNullOrEmpty(translation) && Term != "t_0")
        {
            return Term.Replace("\\n", "\n").Replace("\\t", "\t");
        }
        return translation;
    }

    /// <summary>
    /// True exactly when Get would return a translation rather than the term, and always true for
    /// t_0.
    /// </summary>
    public static bool HasKey(string Term)
    {
        string translation = LocalizationManager.GetTermTranslation(Term, LocalizationManager.IsRight2Left, 0, false);
        return !(string.IsNullOrEmpty(translation) && Term != "t_0");
    }
}
