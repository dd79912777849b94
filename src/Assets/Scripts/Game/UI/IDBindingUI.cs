/*
 * Runs the account binding panel. It localizes its static labels, checks the typed email and
 * password, posts them with the stored account key to the bind URL and reports the server's result
 * code. OnClickBlindBtn treats an open message box as the sign that validation failed; on success
 * it disables the send button and starts two coroutines together. CountDownSecond restores the
 * button when m_Second reaches zero, and BindingEmail forces m_Second to zero after an error, a
 * repeated bind or an unknown result, so the countdown ends on its next tick. Escape closes the
 * panel back to the options screen unless the tutorial is showing.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text.RegularExpressions;

public class IDBindingUI : MonoBehaviour {

    public GameObject ObjBindingUI;
    public UILabel[] StaticLabels;
    public UILabel LabelBtn;

    public UIInput InputEmail;
    public UIInput InputPassWord;
    public UIInput InputChangePasswordEmail;

    public UIButton BtnSend;
    public UILabel passwordLabel;
    public UILabel emailLabel;
 
    /// <summary>
    /// Seconds left before the send button is enabled again. It rests at 180, is lowered by
    /// CountDownSecond and is forced to 0 by BindingEmail to end the wait early.
    /// </summary>
    private int m_Second = 180;

    // Use this for initialization
    void Start()
    {
        Hide();
	    Localization();
        m_Second = 180;
	}

    void Update()
    {
        // Escape closes the panel only while it is open and no active tutorial UI is shown.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (TutorialUI.Instance == null || TutorialUI.Instance.gameObject.activeSelf == false)
            {
                if (ObjBindingUI.activeSelf)
                {
                    HideToOption();
                }               
            }
        }
    }

    void Localization()
    {
        // The keys are in StaticLabels order, with label i getting key i, so StaticLabels must
        // hold at least six entries.
        string[] keyStr = new string[6]
        {
            "JP_AccountName",
            "JP_Password",
            "JP_BindOnAccount_Tips1",
            "JP_BindOnAccount",
            "JP_BindOnAccount_Tips2",
            "JP_BindOnAccount_Tips3",
        };

        for (int i = 0; i < keyStr.Length; i++)
        {
            StaticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(keyStr[i]);
        }

        LabelBtn.text = InGameMessageTable.GetPropertyFromLanguage("JP_SureBind");
    }

    /// <summary>
    /// The checks signal failure only by opening a message box, so the box's visibility decides
    /// whether to go on. If a box was already open before the click, nothing is sent.
    /// </summary>
    public void OnClickBlindBtn()
    {
        JudgeEmail();
        if (!MessageBoxUI.Instance.gameObject.activeInHierarchy)
        {
            JudgePassword();
        }
        if (!MessageBoxUI.Instance.gameObject.activeInHierarchy)
        {
            // Disabling the collider as well stops further clicks from starting another request
            // during the countdown.
            BtnSend.SetState(UIButtonColor.State.Disabled, true);
            BtnSend.collider.enabled = false;
            StartCoroutine(CountDownSecond());
            StartCoroutine(BindingEmail());
        }
    }

    /// <summary>
    /// Ticks once a second and shows the seconds left on the button; starting from 180, the label
    /// reads 179 after one second. When m_Second reaches 0, by counting down or by being forced by
    /// BindingEmail, the button and its text are restored and the count goes back to 180.
    /// </summary>
    IEnumerator CountDownSecond()
    {
        while (m_Second > 0)
        {
            yield return new WaitForSeconds(1.0f);
            m_Second--;
            LabelBtn.text = m_Second.ToString();
        }

        BtnSend.SetState(UIButtonColor.State.Normal, true);
        BtnSend.collider.enabled = true;
        LabelBtn.text = InGameMessageTable.GetPropertyFromLanguage("JP_SureBind");
        m_Second = 180;
    }

    /// <summary>
    /// Posts the account key, email and password as a form while the connect overlay is shown.
    /// Result 0 reports the mail as sent and leaves the countdown running. Result 1 reports an
    /// existing binding and restores the button at once. Any other value reports a data error, and
    /// a network error shows the server message.
    /// </summary>
    IEnumerator BindingEmail()
    {
        ConnectUI.Instance.ShowConnectUI(true);
        WWWForm form = new WWWForm();

        form.AddField("account", PlayerPrefs.GetString("KakaoKey"));
        form.AddField("email", InputEmail.value);
        form.AddField("password", InputPassWord.value);

        WWW www = new WWW(ClientSocket.Instance.GetBindURL(), form);
        yield return www;
        ConnectUI.Instance.Hide();
        if (www.error != null)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("CanNotDownServerListTip"));
            NativeDebug.LogError(www.error);
            m_Second = 0;
        }
        else if (www.isDone)
        {
            // Expects a JSON object with an integer result field.
            JsonData data = JsonMapper.ToObject(www.text);
            int result = (int)data["result"];
            if (result == 0)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_SengMail"));
                ConnectUI.Instance.ShowConnectUI(false);
            }
            else if (result == 1)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_RepeatBind"));
                ConnectUI.Instance.ShowConnectUI(false);
                BtnSend.SetState(UIButtonColor.State.Normal, true);
                BtnSend.collider.enabled = true;
                LabelBtn.text = InGameMessageTable.GetPropertyFromLanguage("JP_SureBind");
                m_Second = 0;
            }
            else
            { 
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("DataError"));
                NativeDebug.LogError("change the password result : " + result);
                m_Second = 0;
            }
            NativeDebug.LogError(www.text);
        }
    }

    /// <summary>
    /// Empty input and a malformed address both show the same account-name error. Nothing is
    /// returned; callers check the message box instead.
    /// </summary>
    public void JudgeEmail()
    {
        if (string.IsNullOrEmpty(InputEmail.value))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_AccountNameError"));
        }
        else if (!IsEmailFormat(InputEmail.value))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_AccountNameError"));
        }
    }

    /// <summary>
    /// An empty password raises no message, so it passes this check. Otherwise it must be exactly
    /// six characters, made only of letters, digits or underscores. Length is checked first, so
    /// "ab#" gets the length error rather than the format error.
    /// </summary>
    public void JudgePassword()
    {
        if (string.IsNullOrEmpty(InputPassWord.value))
        {
        }
        else if (InputPassWord.value.Length != 6)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_PasswordError2"));
        }
        else if(!IsPasswordFormat(InputPassWord.value))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_PasswordError1"));
        }
    }

    public bool IsEmailFormat(string email)
    {
        string s = @"^([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,5})+$";
        Regex r = new Regex(s);
        return r.IsMatch(email);
    }

    public bool IsPasswordFormat(string password)
    {
        // Accepts one or more ASCII letters, digits or underscores and nothing else.
        Regex r = new Regex(@"^[a-z0-9A-Z_]+$");
        return r.IsMatch(password);
    }

    /// <summary>
    /// Opens the panel and refreshes the input hint labels; the static labels were set once in
    /// Start.
    /// </summary>
    public void Show()
    {
        ObjBindingUI.SetActive(true);
        emailLabel.text = InGameMessageTable.GetPropertyFromLanguage("JP_AccountNameTips");
        passwordLabel.text = InGameMessageTable.GetPropertyFromLanguage("JP_PasswordTips");
    }

    public void Hide()
    {
        ObjBindingUI.SetActive(false);
    }

    /// <summary>
    /// Closes the panel and brings back the options screen and the top info bar.
    /// </summary>
    public void HideToOption()
    {
        ObjBindingUI.SetActive(false);
        GameOptionsUI.Instance.Show();
        TopInfoUI.Instance.Show();
    }


    /// <summary>
    /// Posts the entered email to the change-password URL and reports either that a mail was sent
    /// or that the account is not bound; errors and other results are only logged.
    /// </summary>
    IEnumerator ChangePassword()
    {
        yield return 0;
        WWWForm form = new WWWForm();

        form.AddField("email", InputChangePasswordEmail.value);

        WWW www = new WWW(ClientSocket.Instance.GetChangePasswordURL(), form);
        yield return www;
        if (www.error != null)
        {
            NativeDebug.LogError(www.error);
        }
        else if (www.isDone)
        {
            JsonData data = JsonMapper.ToObject(www.text);
            int result = (int)data["result"];
            if (result == 0)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("JP_PasswordSend"));
            }
            else if (result == 1)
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
