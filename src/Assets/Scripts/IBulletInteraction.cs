/*
 * Defines the effect a bullet has on a target grid object.
 */
using UnityEngine;

public interface IBulletInteraction
{
	void Interact(BulletController bullet, IGridObject target);
}
