/*
 * Enumerates eight screen anchor points with fixed serialized values 0 to 7.
 */
using UnityEngine;

[System.Serializable]
public enum AlignmentScreenpoint {
	TopLeft = 0,
	TopMiddle = 1,
	TopRight = 2,
	LeftMiddle = 3,
	RightMiddle = 4,
	BottomLeft = 5,
	BottomMiddle = 6,
	BottomRight = 7,
}
