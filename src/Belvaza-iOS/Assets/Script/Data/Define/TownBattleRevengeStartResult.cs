public enum TownBattleRevengeStartResult
{
	kSuccess,                  // Success. 
	kRevenged,                 // Already Revenged.
	kTargetUserConnecting,     // 사용자 접속중
	kActiveProtection,         // 약탈 보호상태
	kNotEnoughSource = 98,      // 사용자 재료 부족
}
