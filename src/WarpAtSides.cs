/*
 * Wraps the player around the screen. Entering the trigger named LeftSide moves it to x 40 and
 * RightSide moves it to x -40, keeping y and setting z to 0.
 */
using UnityEngine;

public class WarpAtSides : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
            if (gameObject.name.Equals("LeftSide"))
                other.gameObject.transform.position = new Vector3(40f, other.gameObject.transform.position.y, 0f);
            else if (gameObject.name.Equals("RightSide"))
                other.gameObject.transform.position = new Vector3(-40f, other.gameObject.transform.position.y, 0f);
        }
    }
}
