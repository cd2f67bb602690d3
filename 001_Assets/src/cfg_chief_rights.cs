/// <summary>
/// Chief rights row keyed by id, with five job columns and a note that is translated on read.
/// </summary>
public class cfg_chief_rights
{
    public int id { get; set; }
    public int job0 { get; set; }
    public int job1 { get; set; }
    public int job2 { get; set; }
    public int job3 { get; set; }
    public int job4 { get; set; }

    private string _note;

    public string note
    {
        get
        {
            // A null or empty note skips translation and comes back unchanged, so null stays null.
            if (!string.IsNullOrEmpty (_note))
            {
                return Lang.TranslateFromDb (_note);
            }

            return _note;
        }
        set { _note = value; }
    }
}
