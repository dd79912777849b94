/*
 * Holds up to three lobby hero models in slots on a turntable and turns it in 120-degree steps
 * with a tween. StartRotate, or the idle timer in Update, chooses a target slot and a direction.
 * LeftRotate or RightRotate starts the tween, and Update commits the new center index once the
 * tween has disabled itself.
 */
using UnityEngine;

public class LobbyBG : MonoBehaviour {
	public static LobbyBG Instance;
	
	public GameObject[] _characterSlot;
	public GameObject _lobby_ch_floor;
	
	int _centerHeroIdx;
	bool _isRotate;
	float _lastRotateTime;
	public TweenRotation _tr;
	GameObject[] _heroObj = new GameObject[3];
	public int CenterHeroIdx { get { return _centerHeroIdx; } }
	public bool IsRotate { get { return _isRotate; } }
	
	void Awake()
	{
		Instance = this;
		_lastRotateTime = Time.realtimeSinceStartup;
	}
	
	public void Show () 
	{
		this.gameObject.SetActive(true);
		_lastRotateTime = Time.realtimeSinceStartup;
	}
	
	public void Hide () 
	{
		this.gameObject.SetActive(false);
	}
	
	public void LoadHeroCharacter(string dataCode, int idx) {
		string path;
		path = ResourceManager.CharacterPath() + dataCode;
		
		// idx must be 0 to 2. Any model already in the slot is destroyed first; then the prefab is
		// loaded and instantiated under that slot.
		if( _heroObj[idx] != null) 
			GameObject.Destroy (_heroObj[idx]);
		
		
		_heroObj[idx] = ResourceManager.Instance.RetrieveObject<GameObject> (path);
		_heroObj[idx] = NGUITools.AddChild(_characterSlot[idx], _heroObj[idx]);
		LobbyCharacter character = _heroObj[idx].AddComponent<LobbyCharacter>();
		if( character != null)
		{	
			character.SetHeroSlotIdx(idx);
		}
	}
	
	public void StartRotate(int slotIdx)
	{		
		nextCenterSlot = slotIdx;
		// The slot one step after the center (0 to 1, 1 to 2, 2 to 0) turns left and the slot
		// before it turns right. Choosing the center slot does nothing.
		if( _centerHeroIdx == 0)
		{			
			if( slotIdx == 1)
			{
				LeftRotate();
			}
			else if( slotIdx == 2) 
			{
				RightRotate();
			}
		}
		else if( _centerHeroIdx == 1)
		{		
			if( slotIdx == 2)
			{
				LeftRotate();
			}
			else if( slotIdx == 0)
			{ 
				RightRotate();
			}
		}
		else if( _centerHeroIdx == 2)
		{			
			if( slotIdx == 0)
			{ 
				LeftRotate();
			}
			else if( slotIdx == 1)
			{
				RightRotate();
			}
		}
	}
	int nextCenterSlot;
	public void LeftRotate()
	{
		if( !_isRotate)
		{
			_isRotate = true;
			// With center 1, z turns from -120 to -240. The _isRotate guard ignores calls while a
			// tween is running.
			_tr.from = new Vector3(270f, 0f, -120f *  _centerHeroIdx);
			_tr.to = new Vector3(270f, 0f, -120f *  _centerHeroIdx - 120f);
			_tr.enabled = true;
			_tr.ResetToBeginning();
			_lastRotateTime = Time.realtimeSinceStartup;
		}
	}
	
	public void RightRotate()
	{
		if (!_isRotate)
		{
			_isRotate = true;
			_tr.from = new Vector3 (270f, 0f, -120f * _centerHeroIdx);
			_tr.to = new Vector3 (270f, 0f, -120f * _centerHeroIdx + 120f);
			_tr.enabled = true;
			_tr.ResetToBeginning ();	
			_lastRotateTime = Time.realtimeSinceStartup;
		}
	}
	
	void Update()
	{
		if (_isRotate)
		{
			if (_tr != null && !_tr.enabled)
			{
				_isRotate = false;
				_centerHeroIdx = nextCenterSlot;
			}
		}
		else 
		{
			// Real time ignores timeScale. After 7 idle seconds the turntable advances to the next
			// slot, wrapping from 2 to 0.
			if (Time.realtimeSinceStartup - _lastRotateTime > 7f)
			{
				nextCenterSlot  = _centerHeroIdx + 1;
				if (nextCenterSlot > 2)
					nextCenterSlot = 0;
				LeftRotate();
			}
		}
	}
	
	public void DeleteCharacter(int idx)
	{
		if( _heroObj[idx] != null)
		{	
			GameObject.Destroy(_heroObj[idx]);
			_heroObj[idx] = null;
		}
	}
}
