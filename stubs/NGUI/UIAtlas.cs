// Stand-in for NGUI (paid Unity plug-in, not served): UIAtlas, the sheet of images that UISprite draws from.
using UnityEngine;

// The callers hold atlases, hand them to UISprite.atlas and unload their material's texture; nothing is drawn here.
public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial = new Material();
}
