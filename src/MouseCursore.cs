/*
 * Tracks pointer hover in a flag that MouseEnter and MouseExit set.
 */
using UnityEngine;

public class MouseCursore : MonoBehaviour 
{
	public bool mous = false;
	public void MouseEnter()
	{
		mous = true;
	}

	public void MouseExit()
	{
		mous = false;
	}
}
