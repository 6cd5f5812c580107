/*
 * Login result codes: zero for version update, and negative values for no value or no user.
 */
using UnityEngine;

public enum E_P_LOGIN_ERROR
{
	E_P_VERSION_UPDATE=0,
	E_P_NO_VALUE=-1,
	E_P_NO_USER=-2,	
};
