/*
 * Byte-backed input state of a button, where PRESSED is zero.
 */
using UnityEngine;

public enum ButtonState : byte
{
	PRESSED = 0,
	RELEASED,
	WASTAPPED
}
