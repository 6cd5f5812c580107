/*
 * Nests a single integer MemberIDN under a data field.
 */
using UnityEngine;

public class YmFace360data {
	public YmFace360Addressdata data;
}

public class YmFace360Addressdata{
	public int MemberIDN;
	
}
