/// <summary>
/// Mail dialog: only the members its callers use so far; the content is still to be written.
/// </summary>
public class _D_Email : Dialog
{
    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
    }

    protected override void OnCreate()
    {
    }

    public void OnShow()
    {
    }
}
