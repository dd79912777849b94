/*
 * Defines RoleInfo, a plain data holder whose public string and integer fields describe a role and
 * its zone.
 */
using System;
	
public class RoleInfo
{
	public String key;
	public String roleId;
	public String roleName;
	public Int32 roleLevel;
	public Int32 zoneId;
	public String zoneName;
	public Int32 balance;
	public Int32 vip;
	public String partyName;
	public Int64 roleCTime;
	public Int32 roleLevelMTime;
	public RoleInfo()
	{}	
}
