/*
 * Holds a single name in static storage that any code can read.
 */
using UnityEngine;

public static class NextLevelContainer {

	public static string name;	

}
