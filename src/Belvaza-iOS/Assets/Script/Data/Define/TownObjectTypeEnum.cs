using UnityEngine;

public enum TownObjectTypeEnum
{
	kNone,

	kTree, // 목재.
	kMine, // 철광.
	kSkin, // 가죽.
	kMagic, // 룬스톤.
	kForge, // 제작.
	kCastle, // 본성.
	kMax,

	kGate1 = 8, // 왼쪽 귀.
	kGate2 = 9, // 오른쪽 귀.
	kGate3 = 10, // 오른쪽 뿔.
	kGate4 = 11, // 왼쪽 뿔.
	kGateMax = 12,
}
