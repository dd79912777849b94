using UnityEngine;

public enum ShopUI_Present_Result
{
    kSuccess = 0,
    kNotFoundFriend = 1,

	kUnkownErr      = 99, // 알수 없는 오류.
}
