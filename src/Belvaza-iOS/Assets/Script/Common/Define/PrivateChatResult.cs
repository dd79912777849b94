using UnityEngine;

/// <summary>
/// 귓속말 결과 코드.
/// </summary>
public enum PrivateChatResult
{
  /// <summary>
  /// 상대방에게 메시지 전송 성공.
  /// </summary>
	kSuccess,

  /// <summary>
  /// 초대된 방이 없습니다.
  /// </summary>
  kInvalidError,
}
