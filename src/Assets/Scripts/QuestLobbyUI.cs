using UnityEngine;

public class QuestLobbyUI : MonoBehaviour
{
	public static QuestLobbyUI Instance;

	void Awake()
	{
		Instance = this;
	}
}
