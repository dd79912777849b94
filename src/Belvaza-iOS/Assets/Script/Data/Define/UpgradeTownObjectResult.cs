public enum UpgradeTownObjectResult
{
	kSuccess,
	kNotEnoughGold, // 부족한 골드.
	kTxtDataError, // txt 데이터 에러.
	kAreadyUpgrade, // 이미 업그레이드 되어있음.

	kHeroCavalierMaxLevel, // 기사가 더이상 업그레이드가 필요 없음(생성된 궁수, 마법사(최대 기사레벨-3)

	kValueError, // Maker 설정값 에러.
	kConstructionUpper, // 건설 상한선 도달.

  kLessMaterial, // 재료 부족.
  kHeroLevelMax, // 영웅 레벨 최고.
	kValueServerError = 99, // 서버 알수 없는 에러.
}
