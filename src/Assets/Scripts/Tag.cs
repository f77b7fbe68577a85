/*
 * Bit flags that can be combined with |; None means no traits.
 */
using System;
[Flags]
public enum Tag
{
	None		= 0,
	Solid 		= 1,
	Pushable 	= 2,
	Damageable 	= 4,
	Openable 	= 8,
	Unpushable  = 16,
	Enemy 		= 32,
	Knockbackable = 64,
	Win			= 128
}
