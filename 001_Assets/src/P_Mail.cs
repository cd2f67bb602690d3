/*
 * Serializable mail header. HasPrize checks for a reward that is nonempty and not yet taken.
 * GetMailClass asks Cfg.Mail once and caches the answer. ToString lists every field through
 * reflection. OnToObject runs each '&'-separated part of @params through Lang.TranslateJsonString
 * and joins the parts back together.
 */
using System;
using System.Text;
using System.Reflection;


[Serializable]
public class P_Mail : IProtocolPostprocess
{
	public int mtype;
	public string reward;
	public int isread;
	public int mid;
	public int is_lock;
	public string @params;
	public long ts;
	public int isget;
	public int from_uid;
	public string battle_get;
	public String battle_lost;
	
    public int reply_mid;



	//mail detail
	public P_MailDetail MailDetail
    {
		get;
		set;
	}


	public bool HasPrize()
    {
		// True only when isget is 0 and reward is neither null nor empty.
		return isget == 0 && !string.IsNullOrEmpty (reward);
	}


	/// <summary>
	/// -1 means not yet computed, so if Cfg.Mail itself returns -1, the lookup runs again on every
	/// call.
	/// </summary>
	private int _mailClass = -1;

	public int GetMailClass()
    {
		if (_mailClass == -1)
        {
			_mailClass = Cfg.Mail.GetMailClass (mtype);
		}

		return _mailClass;
	}


	public override string ToString ()
    {
            StringBuilder result = new StringBuilder();
            // NonPublic also brings _mailClass and the MailDetail backing field into the output.
            FieldInfo[] fields = this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            foreach (FieldInfo f in fields)
            {
                result.Append(string.Format("[{0}:{1}]", f.Name, f.GetValue(this)));
            }

            return result.ToString();
		}

    public void OnToObject()
    {
        var nestedParams = this.@params.Split('&');
        // Example: "x&y" splits into two parts; each is translated and the result is rebuilt as
        // translated x + "&" + translated y. A single part is translated whole.
        if (nestedParams.Length >1) 
        {
            for (int i = 0, count = nestedParams.Length; i < count; i++)
            {
                nestedParams[i] = Lang.TranslateJsonString(nestedParams[i]);
            }
            this.@params = nestedParams[0];

            for(int i = 1, count = nestedParams.Length; i < count; i++)
            {
                this.@params += "&" + nestedParams[i];
            }
        }
        else
        {
            this.@params = Lang.TranslateJsonString(this.@params);
        }
    }
}
