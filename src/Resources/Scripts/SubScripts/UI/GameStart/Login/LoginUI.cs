/*
 * Login panel: the first instance registers and hides itself, Show loads its texts from the
 * language table once per showing, and login sends a non-empty ID to the client socket or pushes a
 * prompt.
 */
using UnityEngine;

public class LoginUI : MonoBehaviour {

	public static LoginUI	Instance;

	public UIInput			_idInput ;
	public UILabel			_static_LabelLogin;


	void Awake()
	{
		// Later instances are neither registered nor hidden here.
		if ( Instance == null )
		{
			Instance = this;

            IsLabelSet = false;

			Hide();
		}
	}

	public void Show()
	{
		gameObject.SetActive( true ) ;
        if(false == IsLabelSet)
        {
			_static_LabelLogin.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Login");		//"로그인";
            _idInput.defaultText = InGameMessageTable.GetPropertyFromLanguage("Label_IDInput");		//"아이디를 입력해주세요.";
            IsLabelSet = true;
        }
	}
	
	public void Hide()
    {
        // Clearing the flag makes the next Show reload both texts.
        IsLabelSet = false;
		gameObject.SetActive( false ) ;
	}

    bool IsLabelSet;

	public void OnLoginButtonClick()
	{
		if ( _idInput.value != null && _idInput.value.Length > 0 )
		{
			ClientSocket.Instance.InputKaKaoKey( _idInput.value );
		}
		else
		{
            MessageBoxUI.Instance.PushMessageBox ( InGameMessageTable.GetPropertyFromLanguage("InputID") );
		}
	}

	public void OnGooglePlusLoginClick()
	{
	}

	public void OnFacebookLoginClick()
	{
	}

}
