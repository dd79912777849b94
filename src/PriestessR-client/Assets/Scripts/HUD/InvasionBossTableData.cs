/*
 * Holds one boss-invasion row read from a TextDataTable: boss, cost and level values, two spawn
 * transforms with a scale, and five kill-reward and five find-reward item and count pairs.
 * ReadInfo reads the integer columns directly. It reads the five transform columns as text and
 * converts them through the two static split helpers, which expect bracketed, comma-separated
 * numbers.
 */
using UnityEngine;

/// <summary>
/// 보스 침공
/// </summary>
public class InvasionBossTableData : TableInfo
{
	public int ID;
	public int Type;
	public int Level;
	public int BossID;
	public int RandomBoss;
	public int NeedItemID;
	public int NeedItemNum;
	public Vector3 BossCreationPos;
	public Quaternion BossCreationRotate;
	public Vector3 CreationScale;				//몬스터 스케일
	public Vector3 BornCreationPos;
	public Quaternion BornCreationRotate;
	public int KillRewardItem1;
	public int KillRewardItem2;
	public int KillRewardItem3;
	public int KillRewardItem4;
	public int KillRewardItem5;
	public int KillRewardNum1;
	public int KillRewardNum2;
	public int KillRewardNum3;
	public int KillRewardNum4;
	public int KillRewardNum5;

	public int FindRewardItem1;
	public int FindRewardItem2;
	public int FindRewardItem3;
	public int FindRewardItem4;
	public int FindRewardItem5;
	public int FindRewardNum1;
	public int FindRewardNum2;
	public int FindRewardNum3;
	public int FindRewardNum4;
	public int FindRewardNum5;

	/// <summary>
	/// Splits the string to vector3.
	/// </summary>
	/// <returns>The string to vector3.</returns>
	/// <param name="vecString">Vec string.</param>
	public static Vector3 SplitStringToVector3(string vecString)
	{
		// Expects "(x,y,z)". The text is split on commas, the first character of the first piece
		// and the last character of the third are dropped, and the middle piece is parsed as is;
		// for example "(1.5,2,-3)" gives (1.5, 2, -3). Fewer than three pieces throws
		// IndexOutOfRangeException.
		Vector3 vec;
		vec = new Vector3();
		string[] sArray = vecString.Split(',');
		string X = sArray[0].Substring(1);
		
		string Z = sArray[2].Substring(0,sArray[2].Length -1);
		
		vec.x = float.Parse(X);
		vec.y = float.Parse(sArray[1]);
		vec.z = float.Parse(Z);
		
		return vec;
	}

	/// <summary>
	/// Splits the string to quaternion.
	/// </summary>
	/// <returns>The string to quaternion.</returns>
	/// <param name="vecString">Vec string.</param>
	public static Quaternion SplitStringToQuaternion(string vecString)
	{
		// Expects "(x,y,z,w)" and strips the brackets the same way as the vector helper. The four
		// components are stored exactly as read, with no normalisation, so the table must hold the
		// intended rotation values.
		Quaternion vec;
		vec = new Quaternion();
		string[] sArray = vecString.Split(',');
		string X = sArray[0].Substring(1);

		string W = sArray[3].Substring(0,sArray[3].Length -1);

		vec.x = float.Parse(X);
		vec.y = float.Parse(sArray[1]);
		vec.z = float.Parse(sArray[2]);
		vec.w = float.Parse(W);

		return vec;
	}

	public override void ReadInfo(TextDataTable table, int index)
	{
		ID = table.GetInt(index,"ID");
		Type = table.GetInt (index,"Type");
		Level = table.GetInt (index,"Level");
		BossID = table.GetInt (index, "BossID");
		// The column key is spelled "RadomBoss", so this string must match the table header rather
		// than the field name.
		RandomBoss = table.GetInt (index,"RadomBoss");
		NeedItemID = table.GetInt (index,"NeedItemID");
		NeedItemNum = table.GetInt (index,"NeedItemNum");

		string pos = table.GetString (index, "BossCreationPos");
		string rot = table.GetString (index, "BossCreationRotate");
		string scale = table.GetString (index, "CreationScale");
		string bornPos = table.GetString (index, "BornCreationPos");
		string bornRot = table.GetString (index, "BornCreationRotate");

		BossCreationPos = SplitStringToVector3 (pos);
		BossCreationRotate = SplitStringToQuaternion (rot);
		// Scale uses the vector parser, so the CreationScale column must use the same bracketed
		// "(x,y,z)" form as the positions.
		CreationScale = SplitStringToVector3 (scale);
		BornCreationPos = SplitStringToVector3 (bornPos);
		BornCreationRotate = SplitStringToQuaternion (bornRot);

		// Item and count columns pair by suffix: KillRewardItem1 goes with KillRewardNum1, and so
		// on up to 5. The Find columns below follow the same pattern.
		KillRewardItem1 = table.GetInt (index, "KillRewardItem1");
		KillRewardItem2 = table.GetInt (index, "KillRewardItem2");
		KillRewardItem3 = table.GetInt (index, "KillRewardItem3");
		KillRewardItem4 = table.GetInt (index, "KillRewardItem4");
		KillRewardItem5 = table.GetInt (index, "KillRewardItem5");
		KillRewardNum1 = table.GetInt (index, "KillRewardNum1");
		KillRewardNum2 = table.GetInt (index, "KillRewardNum2");
		KillRewardNum3 = table.GetInt (index, "KillRewardNum3");
		KillRewardNum4 = table.GetInt (index, "KillRewardNum4");
		KillRewardNum5 = table.GetInt (index, "KillRewardNum5");

		FindRewardItem1 = table.GetInt (index, "FindRewardItem1");
		FindRewardItem2 = table.GetInt (index, "FindRewardItem2");
		FindRewardItem3 = table.GetInt (index, "FindRewardItem3");
		FindRewardItem4 = table.GetInt (index, "FindRewardItem4");
		FindRewardItem5 = table.GetInt (index, "FindRewardItem5");
		FindRewardNum1 = table.GetInt (index, "FindRewardNum1");
		FindRewardNum2 = table.GetInt (index, "FindRewardNum2");
		FindRewardNum3 = table.GetInt (index, "FindRewardNum3");
		FindRewardNum4 = table.GetInt (index, "FindRewardNum4");
		FindRewardNum5 = table.GetInt (index, "FindRewardNum5");
	}
}
