/// <summary>
/// Holds two rebel position values as plain integer fields.
/// </summary>
public class P_Current_RebelPos {
		public int cur_rebel;
		public int next_rebel;
}
