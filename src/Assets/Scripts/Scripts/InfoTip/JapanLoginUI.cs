/*
 * Shows the first login choices, visitor or account, and the terms screen, both gated by
 * ClientSocket.Instance.IsChangeLoginState. Start registers the first instance as a static
 * singleton, which the terms handlers use to hide the terms object. Visitor login fetches a text
 * key and passes it to ClientSocket, while account login only swaps the button group for the
 * account panel. Accepting the terms records a PlayerPrefs flag and starts bundle loading;
 * refusing quits.
 */
using UnityEngine;
using System.Collections;

public class JapanLoginUI : MonoBehaviour {


    #region 单例
    private static JapanLoginUI m_Instance;

    public static JapanLoginUI Instance
    {
        get
        {
            return m_Instance;
        }
    }
    #endregion

    public GameObject ObjTreaty;

    public GameObject BtnObj;
    public GameObject AccountLogingObj;

    public UILabel LabelVisitor;
    public UILabel LabelAccount;

    /// <summary>
    /// Stays true until the buttons are first shown, so their labels are localized only once.
    /// </summary>
    private bool b_IsFirst;


    void Start()
    {
        // Only the first instance to start becomes the singleton, and Instance is null until then.
        if (m_Instance == null)
        {
            m_Instance = this;
        }

        b_IsFirst = true;
    }

    private IEnumerator VisitorLogin()
    {
        ConnectUI.Instance.ShowConnectUI(true);

        WWW www = new WWW(ClientSocket.Instance.GetVisitorURL());

        yield return www;

        ConnectUI.Instance.Hide();

        // On success any non-empty body is taken as the key. An empty body or an error is only
        // logged.
        if (string.IsNullOrEmpty(www.error))
        {
            if (!www.text.Length.Equals(0))
            {

                ClientSocket.Instance.InputKaKaoKey(www.text);
            }
            else
            {
                NativeDebug.LogError("return text is empty");
            }
        }
        else
        {
            NativeDebug.LogError(www.error);
        }
    }

    public void OnVisitorLogin()
    {
        StartCoroutine(VisitorLogin());
        NativeDebug.Log("get the visitor login");
    }
    public void OnAccountLogin()
    {
        if(AccountLogingObj!= null)
        {
            AccountLogingObj.SetActive(true);
        }
        if(BtnObj!= null)
        {
            BtnObj.SetActive(false);
        }
    }

    public void SetBtnActive(bool isactive)
    {
        // When the flag is false the buttons are hidden whatever isactive says. When it is true,
        // InitPlatformContext runs on every call, whether showing or hiding.
        if (ClientSocket.Instance.IsChangeLoginState)
        {
            if (b_IsFirst && isactive)
            {
                b_IsFirst = false;
                LabelVisitor.text = InGameMessageTable.GetPropertyFromLanguage("JP_LoginTourist");
                LabelAccount.text = InGameMessageTable.GetPropertyFromLanguage("JP_LoginAccount");
            }
            BtnObj.SetActive(isactive);
            PlatformAction.GetInstance().InitPlatformContext();
        }
        else
        {
            BtnObj.SetActive(false);
        }
    }

    public void SetObjTreatyActive(bool isactive)
    {
        if (ClientSocket.Instance.IsChangeLoginState)
        {
            ObjTreaty.SetActive(isactive);
        }
        else
        {
            ObjTreaty.SetActive(false);
        }
    }

    public void AcceptTreaty()
    {
        // Stores 1 under "IsFirstLogin" before bundle loading starts.
        PlayerPrefs.SetInt("IsFirstLogin",1);

        ResourceManager.Instance.StartBundleLoad();
        if(Instance != null)
        {
            Instance.SetObjTreatyActive(false);
        }
    }
    public void RefuseTreaty()
    {
        if (Instance != null)
        {
            Instance.SetObjTreatyActive(false);
        }
        // The terms object is hidden before the application quits.
        Application.Quit();
    }

}
