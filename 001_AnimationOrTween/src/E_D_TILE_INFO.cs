/*
 * Tile data fields numbered 0 to 10 in this order; E_D_TILE_MAX equals 11, the field count.
 */
using UnityEngine;

public enum E_D_TILE_INFO
{
	E_D_TILE_WIDTH_SIZE = 0,
	E_D_TILE_HEIGHT_SIZE,
	E_D_TILE_BLANK,
	E_D_TILE_ROAD,
	E_D_TILE_START,
	E_D_TILE_END,
	E_D_TILE_OBJECT,
	E_D_TILE_MOVEVALUE,
	E_D_TILE_1X1HP,
	E_D_TILE_2X1HP,
	E_D_TILE_2X2HP,

	E_D_TILE_MAX
};
