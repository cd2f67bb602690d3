/*
 * Holds a world unit's id, type, level, cqr user and position.
 */
using UnityEngine;
using UnityEngine.UI;

public struct world_unit_info{
	int id;
	int type;
	int lv;
	int cqr_uid;
	string cqr_uname;
	Vector2 pos;
}
