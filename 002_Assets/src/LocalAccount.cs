/*
 * Login panel that restores a saved account and password from PlayerPrefs into its two input
 * fields and copies each field's text into static strings when editing ends. On Login it hides
 * itself and passes both strings to OnClose; Cancel only hides it.
 */
using UnityEngine;
using UnityEngine.UI;
public class LocalAccount : MonoBehaviour {

    [SerializeField] InputField AccountField;
    [SerializeField] InputField PasswordField;
    [SerializeField] Button _btnLogin;
    [SerializeField] Button _btnCancel;
    /// <summary>
    /// Static, so the values outlive the panel and are shared by every instance; the fields update
    /// them only when an edit ends.
    /// </summary>
    [HideInInspector] public static string Account;
    [HideInInspector] public static string Passwords;

    [HideInInspector] public System.Action<string, string> OnClose;
	void Start () {
        AccountField.onEndEdit.AddListener(delegate(string s)
        {
            Account = s;
        });
        PasswordField.onEndEdit.AddListener(delegate(string s)
        {
            Passwords = s;
        });
        Account = PlayerPrefs.GetString("loginName");
        Passwords = PlayerPrefs.GetString("loginPasswords");
        if(Account!=null)
            AccountField.text = Account;
        if(Passwords!=null)
            PasswordField.text = Passwords;
        _btnLogin.onClick.AddListener(delegate()
        {
            gameObject.SetActive(false);
            if (OnClose != null)
            {
                OnClose(LocalAccount.Account, LocalAccount.Passwords);
            }
        });
        _btnCancel.onClick.AddListener(delegate()
        {
            gameObject.SetActive(false);
        });
	}
	
}
