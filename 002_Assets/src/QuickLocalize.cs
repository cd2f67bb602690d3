/*
 * Fills the required Text component with the localized string for its term on Awake, or again
 * whenever SetLanguage is called.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class QuickLocalize : MonoBehaviour
{
    [SerializeField]
    public string _term;

    [SerializeField]
    public int _ver = 1;

    private readonly Regex replaceRegex1 = new Regex(@"\\n");
    private readonly Regex replaceRegex2 = new Regex(@"\\t");

    private void Awake()
    {
        SetLanguage();
    }

    public void SetLanguage()
    {
        if (string.IsNullOrEmpty(_term))
        {
            return;
        }
        // The stored term itself is unescaped, so later calls and GetTerm see the converted text.
        _term = replaceRegex1.Replace(_term, "\n");
        _term = replaceRegex2.Replace(_term, "\t");
        // A version other than 1 selects a suffixed term: title with _ver 2 looks up title_2.
        string term = _ver == 1 ? _term : string.Format("{0}_{1}", _term, _ver);
        GetComponent<Text>().text = Lang.Get(term);
    }

    public string GetTerm()
    {
        return _ver == 1 ? _term : string.Format("{0}_{1}", _term, _ver);
    }
}
