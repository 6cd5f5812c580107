/*
 * Pairs an item number with an invited friend count; both default to zero.
 */
using UnityEngine;

public struct InvitingReqestItem 
{
	public int nItemNum;
	public int InvitedFriends;
}
