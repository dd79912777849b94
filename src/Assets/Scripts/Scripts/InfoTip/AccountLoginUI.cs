/*
 * Runs an e-mail and password login panel. Start fills the labels and input placeholders from
 * InGameMessageTable. The login handler checks the account format, then for an empty password,
 * then the password characters, and stops with a message box at the first failure; only then does
 * it post both fields to ClientSocket's login URL. A successful reply hands the returned account
 * string to ClientSocket. A second handler posts only the e-mail to request a password change.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text.RegularExpressions;

public class AccountLoginUI : MonoBehaviour {

    public UILabel StaticLabelAccount;
    public UILabel StataicLabelPassword;
    public UILabel StaticLabelLogin;
    public UILabel StaticLabelReturn;
    public UILabel StaticLabelFindPassword;
    public UIInput InputAccount;
    public UIInput InputPassword;
    public GameObject LoginMainObj;

    public int PwdMaxLength = 6;


    void Start()
    {
        StaticLabelAccount.text = InGameMessageTable.GetPropertyFromLanguage("JP_LoginAccountName");
        StataicLabelPassword.text = InGameMessageTable.GetPropertyFromLanguage("JP_LoginPassword");
        StaticLabelLogin.text = InGameMessageTable.GetPropertyFromLanguage("JP_LoginConfirm");
        StaticLabelReturn.text = InGameMessageTable.GetPropertyFromLanguage("JP_LoginReturn");
        InputAccount.defaultText = InGameMessageTable.GetPropertyFromLanguage("JP_LoginInputarea");
        InputPassword.defaultText = InGameMessageTable.GetPropertyFromLanguage("JP_LoginInputarea");
        StaticLabelFindPassword.text = InGameMessageTable.GetPropertyFromLanguage("ChangePassWorld");
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }


    public void OnBtnAccountLoginClick()
    {
        // JudgeEmail already shows the error for a badly formatted account but returns false
        // silently for an empty one, so this message covers only the empty case and each bad
        // account yields one box.
        if (!JudgeEmail())
        {
            if (string.IsNullOrEmpty(InputAccount.value))
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_AccountNameError"));
            return;
        }
        // The empty password is caught here so it gets its own message, although JudgePassword
        // would also reject it.
        if (string.IsNullOrEmpty(InputPassword.value))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_PasswordError2"));
            return;
        }
        if (!JudgePassword())
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_PasswordError1"));
            return;
        }
            StartCoroutine(AccountLogin());
    }


    public void OnBtnReturnClick()
    {
        // Reactivates the main login object before hiding this panel, swapping the two views.
        LoginMainObj.SetActive(true);
        this.Hide();
    }


    /// <summary>
    /// 密码规则,只能为字母+数字
    /// </summary>
    private bool JudgePassword()
    {
        if (string.IsNullOrEmpty(InputPassword.value))
        {
            return false;
        }

        // Accepts only ASCII a–z, A–Z and 0–9: "abc123" passes, while "abc_1" returns false at the
        // underscore.
        for (int i = 0; i < InputPassword.value.Length; i++)
        {
            if ((InputPassword.value[i] >= 'a' && InputPassword.value[i] <= 'z') || (InputPassword.value[i] >= 'A' && InputPassword.value[i] <= 'Z') || (InputPassword.value[i] >= '0' && InputPassword.value[i] <= '9'))
            {
               
                continue;
            }
            return false;
        }
        return true;
    }

    public void JudgeEmailVoid()
    {
        // Calls JudgeEmail only to show its format error and drops the result, giving a void entry
        // point.
        JudgeEmail();
    }


    public bool JudgeEmail()
    {
        // An empty account returns false with no message; a non-empty one that fails IsEmailFormat
        // shows the account error first.
        if (string.IsNullOrEmpty(InputAccount.value))
        {
            return false;
        }


        if (!IsEmailFormat(InputAccount.value))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_AccountNameError"));
            return false;
        }

        return true;
    }

    
    /// <summary>
    /// 判断邮箱格式是否正确
    /// </summary>
    /// <param name="email"></param>
    /// <returns></returns>
    public bool IsEmailFormat(string email)
    {
        string pattern = @"^([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,5})+$";
        Regex reg = new Regex(pattern);
        return reg.IsMatch(email);
    }


    
    private IEnumerator AccountLogin()
    {

        // The connecting indicator stays up until the WWW yields and is hidden whether or not the
        // request failed.
        ConnectUI.Instance.ShowConnectUI(true);

        WWWForm form = new WWWForm();
        form.AddField("email", InputAccount.value);
        form.AddField("password", InputPassword.value);

        WWW www = new WWW(ClientSocket.Instance.GetLoginURL(), form);

        yield return www;

        ConnectUI.Instance.ShowConnectUI(false);

        // On a transport error it shows the generic server tip and logs the error, and the body is
        // not parsed.
        if (www.error != null)
        {

            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("CanNotDownServerListTip"));
            NativeDebug.LogError(www.error);
        }
        else
        {
            if (www.isDone)
            {

                // The reply must be JSON with an integer "result". A 0 carries an "account" string
                // for ClientSocket and a 1 means a wrong password. The code is logged in every
                // case.
                JsonData jd = JsonMapper.ToObject(www.text);
                int result = (int)jd["result"];
                if (result == 0)
                {
                    string account = (string)jd["account"];
                    ClientSocket.Instance.InputKaKaoKey(account);
                }
                else if (result == 1)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_LoginPasswordError"));
                }
                NativeDebug.LogError("login result : " + result);

            }
        }
    }

    public void OnClickChanPassworld()
    {
        // An empty or invalid account never reaches the server. The coroutine is started by its
        // method name.
        if (JudgeEmail())
        {
            StartCoroutine("ChangePassword");    
        }
        
    }


    private IEnumerator ChangePassword()
    {
        // Waits one frame before building the request. Unlike login, it shows no connecting
        // indicator, and errors are only logged.
        yield return 0;

        WWWForm form = new WWWForm();
        form.AddField("email", InputAccount.value);

        WWW www = new WWW(ClientSocket.Instance.GetChangePasswordURL(), form);


        yield return www;

            if (www.error != null)
            {
                NativeDebug.LogError(www.error);
            }
            else
            {
                if (www.isDone)
                {
                    // A result of 0 means the mail was sent and 1 means the account is not bound.
                    // Other codes are only logged, and the raw reply is always logged.
                    JsonData jd = JsonMapper.ToObject(www.text);
                    int result = (int)jd["result"];
                    if (result == 0)
                    {
                        // 发一封邮件
                        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_PasswordSend"));
                    }
                    else if (result == 1)      //账号没有绑定
                    {
                        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_AccountNotBound"));
                    }
                    else
                    {
                        NativeDebug.LogError("change the password result : " + result);
                    }
                    NativeDebug.LogError(www.text);

                }
            }
    }
}
