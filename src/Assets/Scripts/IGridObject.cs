/*
 * Contract for objects that sit on a grid square, face a direction and carry tag flags.
 */
using UnityEngine;

public interface IGridObject
{
	GridController grid { get;}
	Square square { get; set; }
	Tag Tag { get; }
	int direction { get; set;}

	void Orient();

	void Remove();

	void MoveToSquare(Square sq);

	void TakeDamage();
	void OpenUp();
}
