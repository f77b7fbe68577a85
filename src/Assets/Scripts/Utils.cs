/*
 * Helpers for four grid directions numbered 0 to 3.
 */
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// Moves one step: 0 gives y+1, 1 gives x-1, 2 gives y-1, 3 gives x+1; any other value changes
	/// nothing.
	/// </summary>
	public static void FDir(ref int x, ref int y, int direction)
	{
		switch (direction) 
		{
			case 0: y++; break;
			case 1: x--; break;
			case 2: y--; break;
			case 3: x++; break;
		}
	}


	public static int Flip (int direction)
	{
		// Gives the opposite direction, e.g. 3 becomes (3+2)%4 = 1.
		return (direction + 2) % 4;
	}
}
