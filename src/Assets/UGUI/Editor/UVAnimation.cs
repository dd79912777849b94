/*
 * Scrolls a material's texture offset across a grid sprite sheet, one cell per frame. Awake picks
 * the material, Start calls Ready to set the timing, the column count and a random first frame,
 * and FixedUpdate moves to the next or a random frame at each interval.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Scripts/Effect/UVAnimation")]
public class UVAnimation : MonoBehaviour
{
	public Vector2 Size = new Vector2(1, 1);
	public int FramePerSec = 10;
	public int TotalFrame = 16;
	public bool UseRandomFrame;

	private Material _material;
	private	int _horizBound;
	private int _curFrame;
	private float _frameInterval;
	private float _frameIncreaser;
	
	public void Awake()
	{
		if (UnityEngine.Application.isPlaying)
			_material = renderer.material;
		else 
			_material = renderer.sharedMaterial; 	
	}
	
	void Start () 
	{
		Ready();
	}
	
	public void Ready()
	{
		_frameInterval = 1.0f / FramePerSec;
		_curFrame = UnityEngine.Random.Range(0, TotalFrame);
		_horizBound = Mathf.RoundToInt(1.0f / Size.x);
		SetFrame (_curFrame);
	}
	
	void FixedUpdate () 
	{
		_frameIncreaser += Time.fixedDeltaTime;
		if (_frameIncreaser > _frameInterval)
		{
			_frameIncreaser -= _frameInterval;
			
			if (UseRandomFrame)
				_curFrame = UnityEngine.Random.Range(0, TotalFrame);
			else
				_curFrame = (_curFrame + 1) % TotalFrame;
			SetFrame (_curFrame);
		}
	}
	void SetFrame(int frame)
	{		
		// The column is the frame modulo the column count and the row is the frame divided by it.
		// With Size (0.25, 0.25) there are 4 columns, so frame 6 gives offset (0.5, 0.25).
		_material.mainTextureOffset = new Vector2 (
			frame % _horizBound * Size.x, 
			frame / _horizBound * Size.y);
	}
}
