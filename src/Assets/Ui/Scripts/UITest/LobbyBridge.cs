/*
 * On Awake, releases login-screen objects and atlas textures held by Main.Instance. It then either
 * starts the scenario tutorial or sends the town info request.
 */
using UnityEngine;

public class LobbyBridge : MonoBehaviour
{
    void Awake()
    {
		if (Main.Instance)
		{
			if (Main.Instance.LoginLoadingObj)
			{
				Destroy(Main.Instance.LoginLoadingObj);
				Main.Instance.LoginLoadingObj = null;
			}
			// The textures are unloaded only when both atlases are set; if either one is missing,
			// neither is released.
			if (Main.Instance.LoginAtlas && Main.Instance.PrologueAtlas)
			{
				Resources.UnloadAsset(Main.Instance.LoginAtlas.spriteMaterial.mainTexture);
				Main.Instance.LoginAtlas = null;
				Resources.UnloadAsset(Main.Instance.PrologueAtlas.spriteMaterial.mainTexture);
				Main.Instance.PrologueAtlas = null;
			}
		}
		
		// 审核角色创建后 插入一个引导教学
		if( ScenarioTutorialManager.Instance != null &&
			ClientSocket.Instance._isTutorial)
		{
			// If tutorial step 1 is not yet cleared, the tutorial plays; otherwise the same town
			// info request as the non-tutorial path is sent.
			if( ClientSocket.Instance.IsClearTutorialStep(1) == false)
			{
		        ScenarioTutorialManager.Instance.PlayStart();
			}
			else
			{
				TownInfo.Instance.Send_C2S_TownInfo(true);
			}
		}
		else
		{
			// TownInfo
			TownInfo.Instance.Send_C2S_TownInfo(true);
		}
    }
}
