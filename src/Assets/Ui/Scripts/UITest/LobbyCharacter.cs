/*
 * Makes a lobby character clickable and drag-rotatable. Awake sizes a trigger capsule collider and
 * adds three UIButtonMessage components that route click, press and release back to this object.
 * Press and release toggle _isMouseDown. While _isMouseDown is set, Update derives a spin from
 * mouse X; after release, that spin eases to zero. Update also restarts an idle clip whenever
 * nothing is playing. A click on a character outside the centre slot asks LobbyBG to rotate it to
 * the centre.
 */
using UnityEngine;

public class LobbyCharacter : MonoBehaviour
{
	const float MaxRotationValue = 5f;
	
	Animation _animation;
	
	bool _isMouseDown;
	float _rotY;
	
	int _slotIdx;
	
	void Awake()
	{
		_animation = this.gameObject.GetComponent<Animation>();
		
		CapsuleCollider col = this.gameObject.GetComponent<CapsuleCollider>();
		
		if (col == null)
			col = this.gameObject.AddComponent<CapsuleCollider>();

		NavMeshAgent agent = this.gameObject.GetComponent<NavMeshAgent>();
		if( agent != null)
		{
			col.radius = agent.radius + 0.5f;
			col.height = agent.height;
		}
		else
		{
			col.radius = 1.0f;
			col.height = 1.0f;
		}
		
		// Centres the capsule at half its height so it spans upward from the feet at y 0.
		col.center = new Vector3(0f, col.height/2, 0f);	
		col.isTrigger = true;

		// message
		UIButtonMessage message = this.gameObject.AddComponent<UIButtonMessage>();
		message.target = this.gameObject;
		message.functionName = "OnCharacterClick";
		message.trigger = UIButtonMessage.Trigger.OnClick;
		
		UIButtonMessage message2 = this.gameObject.AddComponent<UIButtonMessage>();
		message2.target = this.gameObject;
		message2.functionName = "OnCharacterMouseDown";
		message2.trigger = UIButtonMessage.Trigger.OnPress;
		
		UIButtonMessage message3 = this.gameObject.AddComponent<UIButtonMessage>();
		message3.target = this.gameObject;
		message3.functionName = "OnCharacterMouseUp";
		message3.trigger = UIButtonMessage.Trigger.OnRelease;
	}
	
	void Update()
	{
        if (_animation != null && !_animation.isPlaying)
        {
			// Whenever nothing is playing, falls back to stand or else idle, so one-shot clips
			// such as touch return to idle.
			if( this.animation.GetClip("stand") != null)
		        this.animation.Play("stand");
			else if (this.animation.GetClip("idle") != null)
				this.animation.Play("idle");
        }
		
		if( _isMouseDown)
		{
			// Mouse X times 5 is then clamped to ±5 degrees of turn per frame.
			_rotY = Input.GetAxis ("Mouse X") * MaxRotationValue;
			if( _rotY > MaxRotationValue)
				_rotY = MaxRotationValue;
			if( _rotY < -MaxRotationValue)
				_rotY = -MaxRotationValue;
		}
		
		if( _rotY != 0)
        {
			this.gameObject.transform.Rotate (new Vector3 (0f, -_rotY, 0f));
		}

		// While pressed, _rotY is recomputed every frame, so this decay only shows after release.
		// It falls by 2 per second; for example, 4 with deltaTime 0.02 becomes 3.96. The clamp
		// stops it from overshooting past zero.
		if( _rotY > 0)
		{
			_rotY -= Time.deltaTime * 2;
			if( _rotY < 0)
				_rotY = 0;
		}
		else
		{
			_rotY += Time.deltaTime * 2;
			if( _rotY > 0)
				_rotY = 0;
		}
	}
	
	void OnMouseDown()
	{
		Debug.Log("character mouse down");
	}
	
	void OnMouseUp()
	{
		Debug.Log("character mouse up");
	}
	
	public void SetHeroSlotIdx(int idx)
	{
		_slotIdx = idx;
	}
	
	void OnCharacterClick()
	{
		if( this.animation != null)
		{
			if( LobbyBG.Instance.IsRotate == false &&
				this._slotIdx != 	LobbyBG.Instance.CenterHeroIdx)
			{
				LobbyBG.Instance.StartRotate(this._slotIdx);
				return;
			}
			if( this.animation.GetClip("stand1") != null)
				this.animation.Play("stand1");
			else if( this.animation.GetClip("touch") != null)
				this.animation.Play("touch");
		}
	}
	
	void OnCharacterMouseDown()
	{
		_isMouseDown = true;
	}
	
	void OnCharacterMouseUp()
	{
		_isMouseDown = false;
	}	
}
