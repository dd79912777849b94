using UnityEngine;

class TownConst
{
    
    // But건물 클릭으로 인한 town clicked시 LobbyUI에서 Town으로 돌아갈 수 있는 배치 장소 개수
    public const int kMaxTownPlace = 20;    
}
