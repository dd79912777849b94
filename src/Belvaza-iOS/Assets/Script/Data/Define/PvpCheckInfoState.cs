public enum PvpCheckInfoState
{
    Ready,
    CheckingRoom, // 초대 방 조회중
    EnterRoom, // 입장
    Waitting, // 대기중
    WaitAccept, // 수락 대기
    AccepteInvite, // 초대 수락
    AskerConnect, // 수락 대기 나감
    FriendConnect, // 수락 대기 상대 나감
}
