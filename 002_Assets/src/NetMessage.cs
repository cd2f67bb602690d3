/// <summary>
/// One decoded package: its index and opcode headers and an optional JSON string.
/// </summary>
public class NetMessage
{
    public int Index;
    public int Opcode;
    public string JsonString;
    public override string ToString()
    {
        return string.Format("index={0},opcdoe={1},jsonString={2}", Index, Opcode, JsonString);
    }
}
