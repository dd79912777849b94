/*
 * The seven keys are numbered 0 to 6 in declaration order, starting with QuestStageCleared.
 */
using UnityEngine;

public enum eQuestSave
{
	QuestStageCleared,
	QuestStageFailed,
	QuestKillCount,	
	QuestGemCount,
	QuestMoney,
	QuestComboCount,
	QuestReviveCount,	
}
