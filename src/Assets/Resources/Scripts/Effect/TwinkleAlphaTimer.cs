/*
 * Blinks the alpha of the child renderer materials that have a _Color property, then destroys the
 * object when its lifetime runs out. Start collects those materials and copies the first one's
 * color into the shared _color. Update counts LengthTime down. Once LengthTime drops below
 * StartTime, Update switches alpha between visible and hidden phases. It then writes that one
 * color to all collected materials.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Scripts/Effect/TwinkleAlphaTimer")]
public class TwinkleAlphaTimer : MonoBehaviour {
		
	public float	LengthTime		= 10.0f;
	public float	StartTime		= 7.0f;
	public float	Frequency		= 20.0f;
	
	private List<Material> _materials;
	private Color _color;
	private float _twinkleDelay;

	// Use this for initialization
	void Start () {
		{
			Renderer[] rs = GetComponentsInChildren<Renderer>();
			_materials = new List<Material>();
			for (int i = 0; i < rs.Length; ++i)
			{
				if (rs[i].material.HasProperty("_Color"))
				{
					_materials.Add(rs[i].material);	
				}
			}			
			if (_materials.Count == 0)
			{
				Debug.LogWarning ("can't find color adjustable material at " + this.name);
				// With no tintable material, only this component is removed; the object itself
				// stays.
				Destroy(this);
				return;
			}
		}	
		_color = _materials[0].GetColor("_Color");
	}
	
	// Update is called once per frame
	void Update () {
		
		if (LengthTime < StartTime)
		{
			//alpha 在1与0间跳动
			if (_twinkleDelay < 0)
			{
				_twinkleDelay += Time.deltaTime;
				
				if (_twinkleDelay >= 0)
				{
					// The visible phase lasts LengthTime/Frequency, so blinks speed up as
					// LengthTime shrinks; for example, 5/20 gives 0.25 s.
					_twinkleDelay = LengthTime / Frequency;
					_color.a = 1.0f;
				}
			}
			else
			{					
				// _twinkleDelay starts at 0, so the first blinking frame lands here and switches
				// straight to the hidden phase.
				_twinkleDelay -= Time.deltaTime;
				
				if (_twinkleDelay <= 0)
				{					
					// The hidden phase is 30% of that, capped at 0.1 s. With LengthTime 5 and
					// Frequency 20 it is -0.075 s. With LengthTime 6.9 it would be -0.1035, so it
					// is clamped to -0.1.
					_twinkleDelay = -LengthTime / Frequency * 0.3f;
					if (_twinkleDelay < -0.1f)
						_twinkleDelay = -0.1f;
					_color.a = 0.0f;
						
				}
			}
		}
		
		foreach (Material m in _materials)
		{
			m.SetColor("_Color", _color);
		}
			
		LengthTime -= Time.deltaTime;
		if (LengthTime <= 0.0f)
		{
			Destroy(gameObject);
		}
	}
}
