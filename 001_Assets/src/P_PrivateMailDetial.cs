/*
 * Serializable private mail detail; ToString prints each field as [name:value] through reflection.
 */
using System;
using System.Text;
using System.Reflection;

[Serializable]
public class P_PrivateMailDetial
{
	public string uname;
	public Int32 ustate;
	public Int32 uphoto;
	public string mail_params;
	public Int64 mail_ts;

	public override string ToString ()
	{
		StringBuilder result = new StringBuilder ();
		// With no binding flags, GetFields returns public fields only, unlike the NonPublic lookup
		// in P_Mail.
		FieldInfo[] fields = this.GetType ().GetFields ();

		foreach (FieldInfo f in fields) {
			result.Append (string.Format ("[{0}:{1}]", f.Name, f.GetValue (this)));
		}

		return result.ToString (); 
	}
}
