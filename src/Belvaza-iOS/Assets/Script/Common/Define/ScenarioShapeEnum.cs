/// <summary>
/// The seventeen scenario step kinds are numbered 0 to 16, so inserting a member renumbers every
/// later one.
/// </summary>
public enum ScenarioShapeType
{ 
  kLoadScene, // 신규 튜토리얼.
	kMonsterEvent,
	kAutoPlay,
	kTitleTextPlay, 
	kSubTitleTextPlay,
	kCameraAnimation,
	kCharacterCreate,
	kDialogue,
	kButton,
	kTouchObject,
	kScenePlay,
	kSceneOff,
	kPlayBGM,
	kShowPlayCharacter,
	kHidePlayCharacter,
	kShowUI,
	kHideUI
}
