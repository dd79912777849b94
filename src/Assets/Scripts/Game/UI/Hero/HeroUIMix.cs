using UnityEngine;

/// <summary>
/// The mix panel: the hero cards chosen to be mixed.
/// </summary>
public class HeroUIMix : MonoBehaviour
{
	public static HeroUIMix Instance;

	void Awake()
	{
		Instance = this;
	}

	public void OnClickSlot(HeroUISlotHero card)
	{
		card.ChangeState(HeroUIConst.StateTypeCard.kMaterial);
	}
}
