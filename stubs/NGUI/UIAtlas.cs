// Stand-in for NGUI (paid Unity plug-in, not served): UIAtlas, the sheet of images that UISprite draws from.
using UnityEngine;

// The callers only hold atlases and hand them to UISprite.atlas; nothing is drawn here.
public class UIAtlas : MonoBehaviour
{
}
