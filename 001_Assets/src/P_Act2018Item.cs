/// <summary>
/// One entry of activity 2018's cfg_data; no field of it is read yet.
/// </summary>
public class P_Act2018Item
{
}
