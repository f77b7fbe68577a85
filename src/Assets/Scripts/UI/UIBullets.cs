/*
 * Shows a bullet count as text on this object's Text component, which is cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBullets : MonoBehaviour
{
    Text BulletText;

    private void Awake() 
    {
        BulletText = GetComponent<Text>();
    }

    public void UpdateCount (int BulletCount)
    {
        BulletText.text = BulletCount.ToString();
    }

}
