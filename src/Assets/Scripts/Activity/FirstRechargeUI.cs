using UnityEngine;

/// <summary>
/// The first top-up's window; while it asks, the activities' answer comes to it.
/// </summary>
public class FirstRechargeUI : MonoBehaviour
{
	public static FirstRechargeUI Instance;

	public bool isClickFirstRecharge;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Recv_Activity_Info(CPacket packet)
	{
		isClickFirstRecharge = false;
		gameObject.SetActive(true);
	}
}
