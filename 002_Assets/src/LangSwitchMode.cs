/// <summary>
/// Whether the player may switch language (MultiLanguage, also named EnableSwitchLang) or is held
/// to the default one (SingleLanguage, also named LockCurrentLang).
/// </summary>
public enum LangSwitchMode
{
    MultiLanguage,
    SingleLanguage,
    EnableSwitchLang = MultiLanguage,
    LockCurrentLang = SingleLanguage
}
