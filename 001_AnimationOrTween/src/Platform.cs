/*
 * Platform codes start at 1, so the default value 0 names no member.
 */
using UnityEngine;

public enum Platform
{
	iPhone = 1,
	WebPlayer = 2,
	iPad = 3,
	iPhoneRetina = 4,
	Standalone = 5,
	Android = 6,
	FlashPlayer = 7,
	NaCl = 8,
	iPadRetina = 9,
	iPhone5 = 10,
	WinPhone = 11,
	Windows8 = 12
}
