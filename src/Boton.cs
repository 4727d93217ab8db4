/*
 * Enumerates three button identifiers with fixed serialized values 0, 1 and 2.
 */
using UnityEngine;

[System.Serializable]
public enum Boton {
	menu = 0,
	repetir = 1,
	siguiente = 2,
}
