/// <summary>
/// Dialogue row keyed by id and given to Conversation. Title and word are passed through
/// Lang.TranslateFromDb whenever they are read.
/// </summary>
public class cfg_dialogue
{
    public int id { get; set; }

    public int place { get; set; }

    public int icon { get; set; }

    public string param { get; set; }

    private string _title;

    public string title
    {
        get { return Lang.TranslateFromDb(_title); }
        set { _title = value; }
    }

    private string _word;

    public string word
    {
        get { return Lang.TranslateFromDb(_word); }
        set { _word = value; }
    }
}
