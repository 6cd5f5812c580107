/*
 * Supported languages are English at 0 and Korean at 1; E_D_MAX is 2, the language count.
 */
using UnityEngine;

public enum E_D_LOCALIZE_LANGUAGE
{
	E_D_ENGLISH=0,
	E_D_KOREAN,

	E_D_MAX
};
